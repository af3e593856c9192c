/*
 * Serves as the entry point for KuGou: static endpoint accessors plus GetPlaylistByUrl, which
 * turns a web page URL into a ranking or an album. The page is downloaded once through a shared
 * HtmlWeb. The URL text then decides which script element an id is taken from, and that id goes to
 * the matching endpoint's GetItemById. A URL matching neither rule ends in
 * FailedToOpenUrlException.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.KuGou.Endpoints;
using IxmeRen.Lib.KuGou.Models;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Json.Validation;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace IxmeRen.Lib.KuGou;

public static class KuGouApi {
    private const string RankingUrl = "/rank";
    private const string RankingRegexPattern = "rankid: '(\\d+)'";
    private const string AlbumUrl = "https://www.kugou.com/album/info/";
    private const string RankingSelector = "/html/body/script[18]";
    private const string AlbumSelector = "/html/body/script[17]";

    /// <summary>
    /// Each access builds a new endpoint with its own TasksHandler, and nothing is cached.
    /// </summary>
    public static AlbumEndpoint AlbumEndpoint => new();
    public static ArtistEndpoint ArtistEndpoint => new();
    public static RankingEndpoint RankingEndpoint => new();
    public static TrackEndpoint TrackEndpoint => new();

    private static readonly HtmlWeb Web;

    static KuGouApi() {
        Web = new HtmlWeb();
    }

    public static async Task<ItemWithTracks> GetPlaylistByUrl(string url) {
        var document = await Web.LoadFromWebAsync(url);
        if (url.Contains(RankingUrl)) {
            // XPath counts from 1, so this reads the eighteenth script under body; text such as
            // "rankid: '123'" yields id "123". With no match, control falls through to the album
            // check.
            var match = Regex.Match(document.DocumentNode.SelectSingleNode(RankingSelector)!.InnerText, RankingRegexPattern);
            if (match.Success) {
                var id = match.Groups[1].Value;
                return await RankingEndpoint.GetItemById(id);
            }
        }
        if (url.Contains(AlbumUrl)) {
            // If JsonValidator accepts the seventeenth body script's text, the JSON is read as a
            // Track only for its AlbumId. Otherwise HtmlParsingException is thrown.
            if (JsonValidator.TryValidateSingle(document.DocumentNode.SelectSingleNode(AlbumSelector).InnerText, out var json)) {
                var track = JsonSerializer.Deserialize<Track>(json);
                return await AlbumEndpoint.GetItemById(track.AlbumId);
            } else {
                throw new HtmlParsingException("Cannot exctract json from script node", url);
            }
        }
        throw new FailedToOpenUrlException("Url: " + url + " is unsupported by the service", url);
    }
}
