/*
 * Fetches signed-in account pages from the site using a stored cookie and turns the links or ids
 * they list into playlist objects. Most public methods start from GetDocument, which fetches raw
 * HTML through RestSharp with the cookie header, parses it, and throws AuthorizationException when
 * a sign-in heading shows up. Subscription and bookmark pages yield the hrefs of list items, which
 * ParsePlaylists resolves one at a time through BBCSoundsParser. The added-programmes page instead
 * embeds JSON in a script, and its programme ids are resolved through BBCRadioParser as tasks run
 * by the shared handler.
 */
using System.Text;
using IxmeRen.Lib.BBC.Models;
using IxmeRen.Lib.BBC.Models.ResponseModels;
using IxmeRen.Lib.BBCRadio.Models;
using IxmeRen.Shared.Json;
using RestSharp;
using HtmlAgilityPack;
using IxmeRen.Lib.BBCSoundsUrl.Models;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.BBCRadio;
using IxmeRen.Lib.BBCSoundsUrl;
using IxmeRen.Shared.Tasks;
using IxmeRen.Shared.Sentry;
using static IxmeRen.Abstractions.Extensions.HtmlParsingExtensions;

namespace IxmeRen.Lib.BBC;

public class BBCApi
{
    /// <summary>
    /// The cookie in these credentials goes on every request made through GetHtmlResponse.
    /// </summary>
    public BBCApi(BBCCreds creds)
    {
        Creds = creds;
        _web = new HtmlWeb();
        _client = new RestClient();
    }

    private RestClient _client;
    
    private HtmlWeb _web;

    private const string entityClass = "sc-c-grid__grid gel-layout gel-layout--equal";
    const string LoginHeaderClass = "sb-heading--headlineSmall sb-heading--bold";
    const string subscriptionClass = "sc-c-list__items";
    const string emailNodeId = "Email-field";
    const string dataId = "tvip-script-app-store";
    const string RedundantScriptCode = "window.__IPLAYER_REDUX_STATE__ =";
    private const string baseUrl = "https://www.bbc.co.uk";
    
    /// <summary>
    /// The handler logs any exception it reports, with an empty message.
    /// </summary>
    private TasksHandler _tasksHandler = new TasksHandler((e) =>
    {
        IxmeRenLogger.Logger.LogException(e, "");
    });
        
    
    public BBCCreds Creds { get; }

    public async Task<List<BBCPlaylist>> GetSubscribedPlaylists()
    {
        var subscribed = await GetItemsLinks("https://www.bbc.co.uk/sounds/my/subscribed");
        List<string> links = new List<string>();

        foreach (string subscription in subscribed)
        {
            // Loaded through HtmlWeb, so this request carries no cookie header and skips the
            // sign-in check in GetDocument.
            var doc = await _web.LoadFromWebAsync(baseUrl + subscription);
            var programs = await GetEntitiesLinks(doc, subscriptionClass);
            links.AddRange(programs);
        }
        
        // Programme links from every subscription are collected first, then parsed together.
        return await ParsePlaylists(links);
    }

    public async Task<List<BBCPlaylist>> GetBookmarks()
    {
        var links = await GetItemsLinks("https://www.bbc.co.uk/sounds/my/bookmarks");
        return await ParsePlaylists(links);
    }

    public async Task<List<BBCRadioPlaylist>> GetAddedProgrammes()
    {
        var doc = await GetDocument("https://www.bbc.co.uk/iplayer/added");
        // The script text has the prefix constant stripped to leave JSON for deserializing.
        string json = doc.DocumentNode.SelectSingleNode(ById(dataId)).InnerText
            .GetJsonFromScript(RedundantScriptCode);

        var programs = JsonSerializer.Deserialize<ProgramResponseModel>(json);

        // One lookup task is created per item, and the handler awaits them together.
        var playlistTasks = programs.Items.Select(x => BBCRadioParser.GetPlaylistById(x.Meta.ProgrammeId));
        return (await _tasksHandler.HandleTasks(playlistTasks)).ToList();
    }

    public async Task<string> GetUser()
    {
        var doc = await GetDocument("https://account.bbc.com/account/settings");
        var node = doc.DocumentNode.SelectSingleNode(ById(emailNodeId));

        // The email text sits two child levels below the field node. If that field is absent, the
        // value attribute of the identifier input is used, with an empty string as the default.
        if (node is not null) return node.FirstChild.FirstChild.InnerText;
        
        node = doc.DocumentNode.SelectSingleNode(ById("user-identifier-input"));
        
        return node.GetAttributeValue("value", "");
    }

    private async Task<List<string>> GetItemsLinks(string url)
    {
        var doc = await GetDocument(url);
        return await GetEntitiesLinks(doc, entityClass);
    }

    private async Task<HtmlDocument> GetDocument(string url)
    {
        var html = await GetHtmlResponse(url);
        var doc = new HtmlDocument();
        doc.LoadHtml(html);

        var loginHeader = doc.DocumentNode.SelectSingleNode(ByClassName(LoginHeaderClass));
        
        // Only a heading whose first child reads "Sign in" counts as an expired session. A page
        // without the heading passes through.
        if (loginHeader?.FirstChild.InnerText == "Sign in")
        {
            throw new AuthorizationException("Your session has expired, please login to the service again");
        }
        
        return doc;
    }

    private async Task<string> GetHtmlResponse(string url)
    {
        var req = new RestRequest(url);
        
        req.AddHeader("Cookie", Creds.CookieString);

        var response = await _client.ExecuteAsync(req);
        
        if (!response.IsSuccessful)
        {
            throw new FailedHttpRequestException(response);
        }

        // A null body becomes an empty array, so it decodes to an empty string.
        var bytes = response.RawBytes ?? [];
        return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Does no I/O and returns a completed task. Only the first node with the class is read, and a
    /// missing node gives an empty list. Each direct li child adds the href of its first descendant
    /// anchor.
    /// </summary>
    private Task<List<string>> GetEntitiesLinks(HtmlDocument doc, string className)
    {
        var sub = doc.DocumentNode.SelectSingleNode(ByClassName(className));

        if (sub is null) return Task.FromResult(new List<string>());
        
        List<string> links = new List<string>();
        
        foreach (var pr in sub.ChildNodes.Where(x => x.Name == "li"))
        {
            var a = pr.Descendants().First(x => x.Name == "a");
            links.Add(a.GetAttribute("href"));
        }
        
        return Task.FromResult(links);
    }

    private async Task<List<BBCPlaylist>> ParsePlaylists(IEnumerable<string> links)
    {
        List<BBCPlaylist> result = new List<BBCPlaylist>();
        foreach (var link in links)
        {
            // Strips "favourites/" wherever it occurs, so "/sounds/favourites/x" becomes
            // "/sounds/x" before the base URL is prefixed.
            string res = link.Replace("favourites/", string.Empty);


            // Playlists are fetched one after another, keeping link order.
            var playlist = await BBCSoundsParser.GetPlaylist(baseUrl + res);
            result.Add(playlist);
        }

        return result;
    }
}
