/*
 * Builds a BBCRadioPlaylist from a BBC programme page by downloading its HTML and reading metadata
 * from fixed XPath locations. It then gathers every element that carries a record-id attribute and
 * fetches all of those tracks in one JSON snippet request. The HTML of each returned snippet is
 * parsed for artist, title and image attributes. GetPlaylistById only prefixes BaseUrl and
 * delegates to GetPlaylistByUrl, and a single static HtmlWeb serves every call.
 */
using System.Web;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.BBCRadio.Exceptions;
using IxmeRen.Lib.BBCRadio.Models;
using IxmeRen.Lib.BBCRadio.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.BBCRadio;

public class BBCRadioParser
{
    private static readonly HtmlWeb Web;

    private const string BaseUrl = "https://www.bbc.co.uk/programmes/";

    private const string TrackIdAttribute = "data-record-id";
    private const string ArtistAttribute = "data-artist";
    private const string TitleAttribute = "data-title";
    private const string ImageAttribute = "data-image-src";

    private const int NumberOfProgramUrlSegments = 5;

    static BBCRadioParser()
    {
        Web = new HtmlWeb();
    }

    public static Task<BBCRadioPlaylist> GetPlaylistById(string id)
    {
        return GetPlaylistByUrl(BaseUrl + id);
    }

    public static async Task<BBCRadioPlaylist> GetPlaylistByUrl(string url)
    {
        var page = await Web.LoadFromWebAsync(url);
        var playlist = new BBCRadioPlaylist
        {
            LinkId = GetLinkId(url),
            Title = GetValueByNode(page.DocumentNode, "//div[@class='br-masthead__title']"),
            Name = GetValueByNode(page.DocumentNode, "//div[@class='island']//h1"),
            Description = GetValueByNode(page.DocumentNode,
                "//div[@class='island']//div[@class='map__intro__synopsis centi']//p"),
            ImageLink = GetAttributeValueByNode(page.DocumentNode, "//div[@class='playout']//img", "src"),
            Songs = await ParseTracks(page.DocumentNode)
        };

        return playlist;
    }

    private static async Task<IEnumerable<BBCRadioTrack>> ParseTracks(HtmlNode document)
    {
        var result = new List<BBCRadioTrack>();
        // One HtmlDocument is reused for every snippet, because LoadHtml replaces its content on
        // each loop pass.
        var trackDoc = new HtmlDocument();

        var songsIds = document.Descendants()
            .Where(x => x.HasAttribute(TrackIdAttribute))
            .Select(x => x.Attributes[TrackIdAttribute].Value)
            .ToArray();
        // A page with no track ids fails the whole call instead of yielding an empty song list.
        if (songsIds.Length == 0) throw new BBCProgramException("No parsing songs found");

        // All ids go into one URL joined by commas, so ids a and b request snippet/a,b.json.
        var songs = await RestSharpRequest.ApiActionAsync<List<TrackResponseModel>>(
            new Uri("https://www.bbc.co.uk/programmes/snippet/" + string.Join(",", songsIds) + ".json"), Method.Get);
        foreach (var song in songs)
        {
            trackDoc.LoadHtml(song.Html);
            // Only the snippet's first child node is read, and any missing attribute becomes an
            // empty string.
            var baseSong = trackDoc.DocumentNode.FirstChild;
            
            result.Add(new BBCRadioTrack
            {
                Artist = HttpUtility.HtmlDecode(baseSong.GetAttributeValue(ArtistAttribute, "")),
                Title = HttpUtility.HtmlDecode(baseSong.GetAttributeValue(TitleAttribute, "")),
                ImagePath = baseSong.GetAttributeValue(ImageAttribute, "")
            });
        }

        return result;
    }

    private static string? GetValueByNode(HtmlNode node, string xPath)
    {
        // Returns null when the XPath matches no node.
        return HttpUtility.HtmlDecode(node.GetSingleNodeByXPath(xPath)?.InnerText.RemoveWhitespace());
    }

    private static string? GetAttributeValueByNode(HtmlNode node, string xPath, string attribute)
    {
        // The attribute value is not HTML-decoded, unlike the text read in GetValueByNode.
        return node.GetSingleNodeByXPath(xPath)?.Attributes[attribute].Value.RemoveWhitespace();
    }

    private static string GetLinkId(string url)
    {
        var splittedValues = url.Split('/');
        return splittedValues.Length == NumberOfProgramUrlSegments ? splittedValues.Last() : "";
    }
}
