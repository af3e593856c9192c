/*
 * Downloads a product page and scrapes album title, artist, cover image source and tracks into a
 * MerchbarAlbum. Tracks come from the first description child holding <br> breaks, via
 * ParseTracks, or else from elements whose class contains MerchTrackList_title, and each track
 * takes the album artist. All calls share one static HtmlWeb. A missing title, artist, image or
 * description node makes GetAlbum throw.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.MerchbarUrl.Models;

namespace IxmeRen.Lib.MerchbarUrl;

public class MerchbarParser
{
    private static HtmlWeb _web = new HtmlWeb();
    private const string _titleClass = "merch_merchTitle";
    private const string _artistClass = "merch_brandName";
    private const string _albumTitleRedundantComponent = " Vinyl Record";
    private const string _trackTitleRedundantComponent = "• ";


    public static async Task<MerchbarAlbum> GetAlbum(string url)
    {
        var document = await _web.LoadFromWebAsync(url);

        var title = document.DocumentNode.SelectSingleNode(_titleClass.ByPartialClassName()).InnerText.Format();
        var artist = document.DocumentNode.SelectSingleNode(_artistClass.ByPartialClassName()).FirstChild.InnerText.Format();
        // The cover is the first element with alt "Product Image 1", and First throws if there is
        // none.
        var image = document.DocumentNode.Descendants().First(x => x.Attributes["alt"]?.Value == "Product Image 1").GetAttributeValue("src", "");

        // A null result here selects the class-based fallback below.
        var tracksDescriptionNode = document.DocumentNode.Descendants()
            .First(x => x.Attributes["itemprop"]?.Value == "description").ChildNodes
                .FirstOrDefault(x => x.ChildNodes.Any(v => v.Name == "br"));

        var tracks = tracksDescriptionNode != null
            ? ParseTracks(tracksDescriptionNode, artist)
            : document.DocumentNode.Descendants()
                .Where(x => x.Attributes["class"]?.Value.Contains("MerchTrackList_title") ?? false)
                .Select(x => new MerchbarTrack { Title = x.InnerText, Artist = artist })
                .ToList();
        
        
        // Replace strips every occurrence, so "Abc Vinyl Record" becomes "Abc".
        return new MerchbarAlbum
        {
            Title = title.Replace(_albumTitleRedundantComponent, string.Empty),
            Artist = artist,
            Image = image,
            Tracks = tracks
        };
    }

    private static List<MerchbarTrack> ParseTracks(HtmlNode tracksNode, string artist)
    {
        var tracks = new List<MerchbarTrack>();

        // Only direct text children become tracks, so the <br> elements between them are skipped.
        var rawTracks = tracksNode.ChildNodes.Where(x => x.Name == "#text");

        foreach (var rawNode in rawTracks)
        {
            tracks.Add(new MerchbarTrack { Title = rawNode.InnerText.Format().Replace(_trackTitleRedundantComponent, string.Empty), Artist = artist });
        }

        return tracks;
    }
}
