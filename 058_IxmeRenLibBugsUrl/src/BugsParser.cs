/*
 * Downloads an album page and extracts its title, artist, cover image and tracks by finding
 * elements through class names. ParseAlbum loads the page with the shared HtmlWeb and passes the
 * parsed document to ParseTracks. ParseTracks lazily yields one track per qualifying table row,
 * and ParseAlbum collects them into a list.
 */
namespace IxmeRen.Lib.BugsUrl;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using HtmlAgilityPack;

using Models;

using IxmeRen.Abstractions.Extensions;

public static class BugsParser
{
    private const string ChartClass = "chartContainer";
    private const string AlbumTitleClass = "sectionPadding pgTitle noneLNB";
    private const string AlbumImageClass = "big";
    private const string TracksClass = "list trackList";
    private const string TrackTitleClass = "title";
    private const string TrackArtistClass = "artist";
    private const string TrackAlbumClass = "album";
    private const string TrackImageClass = "thumbnail";

    private const string TrackLeftText = "left";

    public static async Task<BugsUrlAlbum> ParseAlbum(string albumUrl)
    {
        var doc = await Web.LoadFromWebAsync(albumUrl);

        // Falls back to the first h1 inside the chart container when the page has no album title
        // element.
        var titleNode = doc.DocumentNode.SelectSingleNode(AlbumTitleClass.ByClassName())
                        ?? doc.DocumentNode.SelectSingleNode(ChartClass.ByClassName()).Descendants().FirstNodeWithName("h1");
        // A missing cover or info element leaves Image or Artist as an empty string rather than
        // null.
        var imgNode = doc.DocumentNode.SelectSingleNode(AlbumImageClass.ByClassName())?.Descendants().FirstNodeWithName("img");
        var artistNode = doc.DocumentNode.SelectSingleNode("info".ByClassName())?.Descendants().FirstNodeWithName("a");
        var album = new BugsUrlAlbum
        {
            Title = titleNode.InnerText.Format(),
            Artist = artistNode == null ? string.Empty : artistNode.InnerText.Format(),
            Image = imgNode == null ? string.Empty : imgNode.GetAttribute("src"),
            Tracks = ParseTracks(doc).ToList()
        };

        return album;
    }

    public static IEnumerable<BugsUrlTrack> ParseTracks(HtmlDocument doc)
    {
        var container = doc.DocumentNode.SelectSingleNode(TracksClass.ByClassName());

        // A page without a track list yields nothing, so the album gets an empty Tracks list.
        if (container == null) yield break;

        // Only rows that contain an element of the "left" class count as tracks.
        var list = container.Descendants().Where(x => x.Name == "tr" && x.GetSingleDescendantByClass(TrackLeftText) != null).ToList();

        foreach (var track in list)
        {
            var titleNode = track.GetSingleDescendantByClass(TrackTitleClass);
            var artistNode = track.GetSingleDescendantByClass(TrackArtistClass);
            var albumNode = track.GetSingleDescendantByClass(TrackAlbumClass);
            var imgNodeParent = track.GetSingleDescendantByClass(TrackImageClass);
            // Only direct children of the thumbnail element are searched, so Image is null when
            // there is no img node and empty when the img has no src.
            var imgNode = imgNodeParent?.ChildNodes.FirstNodeWithName("img");
            yield return new BugsUrlTrack
            {
                Id = track.GetAttribute("trackid"),
                Title = titleNode.InnerText.Format(),
                Artist = artistNode.InnerText.Format(),
                Album = (albumNode?.InnerText).Format(),
                Image = imgNode?.GetAttributeValue("src", "")
            };
        }
    }

    /// <summary>
    /// One HtmlWeb instance serves every ParseAlbum call.
    /// </summary>
    private static HtmlWeb Web { get; } = new HtmlWeb();
}
