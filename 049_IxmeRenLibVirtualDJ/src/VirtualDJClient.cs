/*
 * Scrapes and drives the VirtualDJ website's chart (cloudlist) pages over HTTP, authenticating
 * with a stored cookie string and parsing HTML with HtmlAgilityPack. Page reads go through
 * GetHtmlDoc and form posts through ExecutePostRequest, and both attach the cookie. GetHtmlDoc and
 * GetPlaylistCreationUrl parse through ParseResponse, which throws AuthorizationException when the
 * page looks signed out. Listing playlists reads the charts index, picks one section, collects
 * each entry's link and then loads all linked pages concurrently. Creating a chart needs two POSTs
 * in order: one to obtain the new chart's edit URL, then one to save its name and description.
 */
using System.Text;
using HtmlAgilityPack;
using RestSharp;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.VirtualDJ.Enums;
using IxmeRen.Lib.VirtualDJ.Models;
using IxmeRen.Lib.VirtualDJUrl.Model;

namespace IxmeRen.Lib.VirtualDJ;

public class VirtualDJClient
{
    /// <summary>
    /// Static, so the instance URL fields below can interpolate it in their initializers.
    /// </summary>
    private static readonly string BaseUrl = "https://www.virtualdj.com";

    private readonly string _settingsUrl = $"{BaseUrl}/users/edit.html";
    /// <summary>
    /// The doubled braces leave a literal {0} placeholder for string.Format, so id 123 becomes
    /// /charts/123/index.html.
    /// </summary>
    private readonly string _chartIdUrl = $"{BaseUrl}/charts/{{0}}/index.html";
    private readonly string _chartsUrl = $"{BaseUrl}/charts/index.html";

    /// <summary>
    /// The charts index has more than one element with this class: GetPlaylistsByType reads the
    /// first as the user's own cloudlists and the last as subscriptions.
    /// </summary>
    private const string CloudListsClass = "cloudlisting flexy";
    private const string EmailClass = "alike_inputs";

    private const string CloudListNameClass = "cloudlist_name";
    private const string CloudListDescriptionClass = "cloudlist_text";
    private const string CloudListImageClass = "cloudlist_art";
    // cloudlist_list - parent of each track
    private const string CloudListTracksId = "cloudlist_list";

    private const string TrackSectionClass = "fullgrid";
    private const string TrackTitleClass = "cloudlist_title";
    private const string TrackArtistClass = "cloudlist_artist";
    private const string TrackImageClass = "getinfo_image";
    private const string TrackYearClass = "cloudlist_year getinfo_year";
    private const string TrackGenreClass = "cloudlist_genre getinfo_genre";

    public VirtualDJClient(VirtualDJCreds creds)
    {
        Creds = creds;
    }

    /// <summary>
    /// Set once, but FullCookieString is read on every request, so changing it on the same object
    /// affects later calls.
    /// </summary>
    private VirtualDJCreds Creds { get; }
    
    public async Task<string> GetUser()
    {
        var html = await GetHtmlDoc(_settingsUrl);
        // Returns the inner text of the first element with the email class; SelectNodes returns
        // null when nothing matches, so a missing element makes this line throw.
        var childNodeWithEmail = html.DocumentNode.SelectNodes(EmailClass.ByClassName()).First().InnerText;
        return childNodeWithEmail;
    }
    
    public Task<List<Playlist>> GetPlaylists()
        => GetPlaylistsByType(PlaylistType.Cloudlists);
    
    public Task<List<Playlist>> GetSubscriptions()
        => GetPlaylistsByType(PlaylistType.Subscriptions);
    
    public async Task<List<Playlist>> GetPlaylistsByType(PlaylistType playlistType)
    {
        var html = await GetHtmlDoc(_chartsUrl);
        var playlistSections = html.DocumentNode.SelectNodes(CloudListsClass.ByClassName());

        // If the page has only one such section, both playlist types read the same one.
        var playlistClassSection = playlistType == PlaylistType.Cloudlists
            ? playlistSections.First()
            : playlistSections.Last();

        // Children without a first child, such as whitespace text nodes, are skipped. The link is
        // the href of the fourth child's first child, or "" if it has none.
        var playlistIds = playlistClassSection
            .ChildNodes
            .Where(n => n.FirstChild != null)
            .Select(n => n.ChildNodes[3].FirstChild.GetAttributeValue("href", ""))
            .ToList();

        return await GetPlaylistsByLinks(playlistIds);
    }

    /// <summary>
    /// Task.WhenAll runs every page fetch at once and keeps results in link order; if any fetch
    /// fails, awaiting it throws.
    /// </summary>
    private async Task<List<Playlist>> GetPlaylistsByLinks(List<string> playlistIds)
        => (await Task.WhenAll(playlistIds.Select(ParsePlaylistByLink).ToList())).ToList();

    private async Task<Playlist> ParsePlaylistByLink(string link)
    {
        var contentHtml = await GetHtmlDoc(BaseUrl + link);

        var titleNode = contentHtml.DocumentNode.SelectSingleNode(CloudListNameClass.ByClassName());
        var descriptionNode = contentHtml.DocumentNode.SelectSingleNode(CloudListDescriptionClass.ByClassName());
        // Uses the first child of the first element with the art class, expected to carry the
        // image src.
        var imageNode = contentHtml.DocumentNode.SelectNodes(CloudListImageClass.ByClassName()).First().FirstChild;
        var tracksNode = contentHtml.DocumentNode.SelectSingleNode(CloudListTracksId.ById());

        return new Playlist
        {
            Id = link.Split("/")[2],
            Name = titleNode.InnerText,
            Description = descriptionNode.InnerText,
            ImageLink = BaseUrl + imageNode.GetAttributeValue("src", ""),
            Url = BaseUrl + link,
            AllTracks = GetTracksFromNode(tracksNode)
        };
        
    }

    private List<Track> GetTracksFromNode(HtmlNode htmlNode)
    {
        var list = new List<Track>();
        foreach (var node in htmlNode.GetDescendantsByClass(TrackSectionClass))
        {
            // Builds one Track from each track-section node; every field is read from a descendant
            // that must exist.
            list.Add(new Track
            {
                Artist = node.GetSingleDescendantByClass(TrackArtistClass).InnerText,
                Title = node.GetSingleDescendantByClass(TrackTitleClass).InnerText,
                Year = node.GetSingleDescendantByClass(TrackYearClass).InnerText,
                Genre = node.GetSingleDescendantByClass(TrackGenreClass).InnerText,
                Image = node.GetSingleDescendantByClass(TrackImageClass).GetAttributeValue("src", ""),
            });

        }

        return list;
    }

    public async Task<Playlist> CreatePlaylist(string title, string description)
    {
        // Must run first: the follow-up POST targets the URL it returns.
        var creationUrl = await GetPlaylistCreationUrl();

        var nameAndDescriptionBody = new Dictionary<string, string>
        {
            { "edit", "1" },
            { "name", title },
            { "description", description },
            { "private", "public" },
            { "dynamic", "0" },
            { "save", "Save" }
        };

        // The creation URL is used as protocol-relative, so "https:" is prepended.
        await ExecutePostRequest($"https:{creationUrl}", nameAndDescriptionBody);

        return new Playlist
        {
            Id = creationUrl.Split("/")[4]
        };
    }

    private async Task<string> GetPlaylistCreationUrl()
    {
        var createPlaylistBody = new Dictionary<string, string>
        {
            { "new", "%EF%83%82%C2%A0%C2%A0Create+new+Chart" }
        };

        var response = await ExecutePostRequest(_chartsUrl, createPlaylistBody);

        // The new chart's URL is the href of the first anchor among the children of the element
        // with id "menu-flags", or "" if it has no href.
        return ParseResponse(response)
            .DocumentNode
            .SelectSingleNode("menu-flags".ById())
            .ChildNodes
            .FirstNodeWithName("a")
            .GetAttributeValue("href", "");
    }

    public Task AddTrackToPlaylist(string playlistId, string artist, string title)
    {
        var url = string.Format(_chartIdUrl, playlistId);

        var addTrackBody = new Dictionary<string, string>
        {
            { "ipe", "add" },
            { "artist", artist },
            { "title", title },
            { "remix", string.Empty },
            { "comment", string.Empty }
        };

        // The response is neither parsed nor checked, so this path gets no sign-in detection.
        return ExecutePostRequest(url, addTrackBody);
    }

    public Task RemovePlaylist(string playlistId)
    {
        var removePlaylistBody = new Dictionary<string, string>
        {
            { "confirmdelete", "DELETE" }
        };

        return ExecutePostRequest(string.Format(_chartIdUrl, playlistId), removePlaylistBody);
    }

    private async Task<HtmlDocument> GetHtmlDoc(string url)
    {
        var request = new RestRequest(url).AddHeader("Cookie", Creds.FullCookieString);
        
        var response = await RestSharpRequest.ApiActionRaw(request);

        return ParseResponse(response);
    }

    private HtmlDocument ParseResponse(RestResponse response)
    {
        // Decodes the raw bytes as UTF-8 whatever charset the response declares.
        var str = Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length);
        
        var document = new HtmlDocument();
        document.LoadHtml(str);

        // Any page containing the account-creation link counts as signed out, so the cookie is
        // treated as expired.
        if (document.DocumentNode.InnerHtml.Contains("/users/create.html"))
        {
            throw new AuthorizationException("Please sign in to VirtualDJ again");
        }

        return document;
    }
    
    /// <summary>
    /// Shared POST helper: sends the fields as a URL-encoded form with the cookie and returns the
    /// raw response without parsing it.
    /// </summary>
    private Task<RestResponse> ExecutePostRequest(string url, Dictionary<string, string> body) 
        => RestSharpRequest.ApiActionRaw(new RestRequest(url, Method.Post)
                .AddHeader("Cookie", Creds.FullCookieString)
                .WithUrlencodedBody(body));
}
