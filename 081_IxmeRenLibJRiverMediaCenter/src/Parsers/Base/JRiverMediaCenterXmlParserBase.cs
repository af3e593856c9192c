/*
 * Builds a playlist from XML. GetPlaylist finds every Item element, keeps those whose "Media Type"
 * field is "Audio", and builds one track per item from its named fields. Subclasses supply only
 * the playlist title through TitleBuilder. Each field is found by matching the Name attribute of
 * an Item's descendants, so a field that is absent yields null.
 */
using System.Xml.Linq;
using IxmeRen.Lib.JRiverMediaCenter.Models;
using IxmeRen.Lib.JRiverMediaCenter.Models.Base;
using IxmeRen.Shared.SharedAbstractions.Helpers;

namespace IxmeRen.Lib.JRiverMediaCenter.Parsers.Base;

public abstract class JRiverMediaCenterXmlParserBase : IJRiverMediaCenterParser
{
  private const string NameAttribute = "Name";
  private const string ArtistAttribute = "Artist";
  private const string AlbumAttribute = "Album";
  private const string GenreAttribute = "Genre";
  private const string PathAttribute = "Filename";
  private const string DurationAttribute = "Duration";
  private const string TypeAttribute = "Media Type";

  /// <summary>
  /// Receives the same path that was passed to GetPlaylist.
  /// </summary>
  public abstract string TitleBuilder(string path);

  public JRiverMediaCenterPlaylist GetPlaylist(string content, string path)
  {
    var items = XDocument.Parse(content)
      .Descendants("Item")
      .Where(item => GetFieldAttribute(item, TypeAttribute) == "Audio").ToList();

    return new JRiverMediaCenterPlaylist
    {
      Title = TitleBuilder(path),
      Path = path,
      Tracks = ParseTracks(items).ToList()
    };
  }

  private static IEnumerable<JRiverMediaCenterTrack> ParseTracks(List<XElement> audioItems)
  {
    foreach (var item in audioItems)
      yield return new JRiverMediaCenterTrack
      {
        Title = GetFieldAttribute(item, NameAttribute),
        Artist = GetFieldAttribute(item, ArtistAttribute),
        Album = GetFieldAttribute(item, AlbumAttribute),
        Genre = GetFieldAttribute(item, GenreAttribute),
        Path = GetFieldAttribute(item, PathAttribute),
        Duration = TimeConverter.GetTimeFromS(GetFieldAttribute(item, DurationAttribute))
      };
  }

  private static string? GetFieldAttribute(XElement node, string attribute)
  {
    // Returns the text of the first descendant whose Name attribute equals the requested key, or
    // null when none matches.
    return node.Descendants().FirstOrDefault(x => x.Attribute(NameAttribute)!.Value == attribute)?.Value;
  }
}
