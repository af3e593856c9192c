/*
 * Scrapes serato.com pages with HtmlAgilityPack to read the signed-in user's name and playlists
 * with their tracks. Instance methods fetch each page through GetHtmlDocumentAsync, which sends
 * the stored cookie string, so Creds must be set before any call. GetUserPlaylists reads playlist
 * links from the listing page, then loads and parses each one in turn. GetDataAsync is a static
 * path that fetches one page without cookies and reuses the same parser.
 */
using System.Net.Http;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Serato.Exceptions;
using IxmeRen.Lib.Serato.Model;
using HtmlAgilityPack;
using RestSharp;

namespace IxmeRen.Lib.Serato;

public class SeratoClient
{
    public SeratoCreds? Creds { get; set; }
    private const string PlaylistsClass = "grid_2 alpha playlist-image-link";
    private const string BaseUrl = "https://serato.com";


    public SeratoClient(SeratoCreds creds)
    {
        Creds = creds;
    }

    public async Task<string?> GetUser()
    {
        var document = await GetHtmlDocumentAsync(BaseUrl);

        // Yields null when the avatar node is absent, and an empty string when the node has no alt
        // attribute.
        return document.DocumentNode.SelectSingleNode("m-NavUser__Avatar__Img".ByClassName())?.GetAttributeValue("alt", "");
    }

    public async Task<List<Playlist>> GetUserPlaylists()
    {
        const string page = @"https://serato.com/yourplaylists";

        var nodes = (await GetHtmlDocumentAsync(page)).DocumentNode.SelectNodes(PlaylistsClass.ByClassName());

        // SelectNodes returns null rather than an empty collection when nothing matches, so a page
        // without playlist links gives an empty list.
        if (nodes is null)
            return new List<Playlist>();

        // A link without an href becomes an empty string, which later resolves to the bare base
        // URL.
        var slugs = nodes.Select(x => x.GetAttributeValue("href", ""));

        var playlists = await GetPlaylistsBySlug(slugs);

        return playlists;
    }

    private async Task<List<Playlist>> GetPlaylistsBySlug(IEnumerable<string> playlistLinks)
    {
        List<Playlist> result = new();

        // Slugs are relative paths joined to the base URL; pages are fetched one after another,
        // and any exception while parsing one aborts the whole list.
        foreach (var url in playlistLinks.Select(p => BaseUrl + p))
        {
            var doc = await GetHtmlDocumentAsync(url);

            result.Add(ParsePlaylist(doc, url));
        }

        return result;
    }

    private static Playlist ParsePlaylist(HtmlDocument doc, string url)
    {
        return new Playlist
        {
            Name = doc.DocumentNode.SelectSingleNode("playlist-heading".ByClassName()).ChildNodes.ElementAt(1).InnerText,
            Description = doc.DocumentNode.SelectSingleNode("playlist-dj-subtitle".ByClassName()).InnerText,
            ImageLink = doc.DocumentNode.SelectSingleNode("playlist_image".ById()).GetAttributeValue("src", ""),
            Tracks = ParseTracks(doc.DocumentNode.SelectSingleNode("playlist_tracklist".ById())),
            Url = url
        };
    }

    private static List<Item> ParseTracks(HtmlNode tracksNode)
    {
        var trackNames = tracksNode.SelectNodes("playlist-trackname".ByClassName())
                                                       ?.Select(x => x.InnerText);

        // A tracklist with no track-name nodes is treated as an error, not as an empty track list.
        if (trackNames is null)
            throw new EmptyPlaylistException("No tracks found", tracksNode.InnerHtml);
        
            // Each name is split on dashes: the first piece is the artist and the rest, rejoined,
            // is the title, so "A - B - Remix" gives artist "A" and title "B - Remix"; text
            // without a dash gives an empty title.
            return trackNames.Select(x => new Item
            {
                TrackName = string.Join("-", x.Split("-").Skip(1)).Trim(),
                TrackArtist = x.Split("-").First().Trim()
            }).ToList();
    }

    /// <summary>
    /// Any request exception or non-success status returns an empty Playlist instead of throwing,
    /// but parsing errors after a successful fetch still propagate.
    /// </summary>
    public static async Task<Playlist> GetDataAsync(string path)
    {
        var response = new Playlist();
        var responseString = string.Empty;

        using var client = new HttpClient();

        try
        {
            var uri = new Uri(path);

            var apiResponse = await client.GetAsync(uri);

            if (!apiResponse.IsSuccessStatusCode)
                return response;

            responseString = await apiResponse.Content.ReadAsStringAsync();
        }
        catch (Exception)
        {
            return response;
        }

        var htmlDocument = new HtmlDocument();

        htmlDocument.LoadHtml(responseString);

        return ParsePlaylist(htmlDocument, path);
    }

    private async Task<HtmlDocument> GetHtmlDocumentAsync(string url)
    {
        // Cookie is the only header added, so the session relies entirely on CookieString.
        var sessionString =  await RestSharpRequest
                                        .RequestPrepare(url, Method.Get)
                                        .AddHeader(@"Cookie", Creds.CookieString)
                                        .ApiActionRaw();
        
        // The body is decoded as UTF-8 whatever charset the response declares.
        var result = System.Text.Encoding.UTF8.GetString(sessionString.RawBytes, 0, sessionString.RawBytes!.Length);
        
        HtmlDocument document = new();
        document.LoadHtml(result);

        return document;
    }
}
