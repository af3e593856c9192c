/*
 * Loads a playlist web page and turns its markup into a RessoPlaylist. GetPlaylist fetches the
 * page with one shared HtmlWeb and reads the title and cover from the first nodes that match. It
 * then hands the document to ParseTracks, which walks each track unit and pulls out its title,
 * artist and album links, and cover image. Nodes are found by class names turned into XPath
 * through the ByClassName extension, and subtitle links are told apart by their href paths.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.RessoUrl.Models;

namespace IxmeRen.Lib.RessoUrl;

public static class RessoParser
{
    private const string PlaylistTitleClass = "immersive-info-detail";
    private const string PlaylistImageClass = "immersive-poster";
    private const string TracksClass = "three-column-content-unit three";
    private const string TrackTitleClass = " track-unit-info-title";
    private const string OtherTrackInfoClass = "subtitle-item";
    private const string TrackImageClass = "track-unit-cover ";

    private const string ArtistHref = "/artist/";
    private const string AlbumHref = "/album/";
    
    /// <summary>
    /// A single HtmlWeb, built once in the static constructor, serves every GetPlaylist call.
    /// </summary>
    private static HtmlWeb Web { get; }

    static RessoParser()
    {
        Web = new HtmlWeb();
    }

    public static async Task<RessoPlaylist> GetPlaylist(string item)
    {
        var webDoc = await Web.LoadFromWebAsync(item);
        
        return new RessoPlaylist
        {
            Title = webDoc.DocumentNode.SelectSingleNode(PlaylistTitleClass.ByClassName()).FirstChild.InnerText,
            Image = webDoc.DocumentNode.SelectSingleNode(PlaylistImageClass.ByClassName()).FirstChild.GetAttributeValue("src", ""),
            Tracks = ParseTracks(webDoc).ToList()
        };
    }

    private static IEnumerable<RessoTrack> ParseTracks(HtmlDocument doc)
    {
        // HtmlAgilityPack returns null rather than an empty collection when nothing matches, so a
        // page with no track units yields no tracks here.
        var trackHtmlNodes = doc.DocumentNode.SelectNodes(TracksClass.ByClassName());
        if (trackHtmlNodes == null)
            yield break;

        foreach (var trackHtmlNode in trackHtmlNodes)
        {
            yield return new RessoTrack
            {
                Title = trackHtmlNode.GetSingleDescendantByClass(TrackTitleClass).FirstChild.InnerText,
                Artists = trackHtmlNode.GetDescendantsByClass(OtherTrackInfoClass)
                    .Where(x => x.GetAttributeValue("href", "").Contains(ArtistHref))
                    .Select(x => x.InnerText).ToList(),
                Album = trackHtmlNode.GetDescendantsByClass(OtherTrackInfoClass)
                    .First(x => x.GetAttributeValue("href", "").Contains(AlbumHref)).InnerText,
                Image = trackHtmlNode.GetSingleDescendantByClass(TrackImageClass).FirstChild!.GetAttributeValue("src", "")
            };
        }
    }
}
