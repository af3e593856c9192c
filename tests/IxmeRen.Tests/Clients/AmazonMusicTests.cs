/*
 * Checks the music client library's response models, helpers and endpoints without contacting the
 * real service. Most tests parse JSON or build a request and inspect the result directly. The
 * paging test starts LocalServer on a loopback port and points the static AmazonUser.BaseUrl at
 * it. It restores the old value in finally, so later tests keep the normal address. LocalServer
 * answers each request with the next canned body and records the path and body. This lets the test
 * check which offset the endpoint sent for its second page.
 */
using System.Net;
using System.Text;
using AmazonMusic;
using AmazonMusic.Builders.AnonymousSearch;
using AmazonMusic.Endpoints;
using AmazonMusic.Models.ResponseModels.Internal;
using IxmeRen.Lib.AmazonMusic.Helper;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.ItemResponses;
using Newtonsoft.Json;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class AmazonMusicTests
{
    [Fact]
    public void String_numbers_and_flags_of_track_metadata_are_read_as_values()
    {
        // The fields arrive as strings, numbers, empty strings and words, and the model reads them
        // as values. The text 215 becomes 215, an empty discNum becomes null, TRUE reads as true
        // and no reads as false.
        var metadata = JsonConvert.DeserializeObject<Metadata2>(
            """{"duration":"215","trackNum":3,"discNum":"","instantImport":"TRUE","purchased":false,"uploaded":"no"}""");

        Assert.Equal((215L, 3L, (long?)null), (metadata.Duration, metadata.TrackNum, metadata.DiscNum));
        Assert.Equal((true, false, false), (metadata.InstantImport, metadata.Purchased, metadata.Uploaded));
    }

    [Fact]
    public void Page_items_and_next_token_are_read_from_the_template_and_its_end_of_widget_action()
    {
        // The next token sits inside a JSON string in the preset field, so the model must parse
        // that nested JSON to reach tok2.
        var page = JsonConvert.DeserializeObject<LibraryResponse<LibraryItemResponse>>("""
            {"methods":[{"template":{"widgets":[{
              "items":[{"primaryText":"Song","secondaryText1":{"text":"Artist"},"primaryLink":{"deeplink":"/albums/B0A?trackAsin=B0T"}}],
              "onEndOfWidget":[{"method":{"preset":"{\"nextToken\":\"tok2\"}"}}]}]}}]}
            """);

        var item = Assert.Single(page.GetTemplateItems());
        // GetAsin takes the trackAsin query value from the deeplink, B0T, rather than the album id
        // in the path.
        Assert.Equal(("Song", "Artist", "B0T"), (item.PrimaryText.Text, item.SecondaryText1.Text, item.GetAsin()));
        Assert.Equal("tok2", page.GetNextToken());
        // A response with no template or end-of-widget action gives a null token rather than an
        // error.
        Assert.Null(new LibraryResponse<LibraryItemResponse>().GetNextToken());
    }

    [Fact]
    public void Token_config_url_and_site_cookies_follow_the_site_origin()
    {
        // Trailing slashes on the origin are trimmed before the path is added, so no double slash
        // appears in the url.
        Assert.Equal("https://music.amazon.de/config.json?clientApplication=hornet&skipToken=false",
            TokenConfigHelper.BuildTokenConfigUrl("https://music.amazon.de//"));

        var cookies = new[]
        {
            new Cookie("at", "wide", "/", ".amazon.de"),
            new Cookie("at", "narrow", "/", "music.amazon.de"),
            new Cookie("other", "x", "/", "amazon.com")
        };
        // Of the two at cookies that apply to music.amazon.de, the one set on that exact host wins
        // over the parent-domain one. The amazon.com cookie is left out.
        var site = TokenConfigHelper.GetSiteCookies(cookies, "https://music.amazon.de/config.json");

        Assert.Equal(new Dictionary<string, string> { { "at", "narrow" } }, site);
    }

    [Fact]
    public void Anonymous_search_asks_the_realm_host_for_the_item_type()
    {
        // EU becomes the lower-case eu host prefix. The keyword goes into the page url
        // percent-encoded and into the request body as JSON.
        var builder = new TracksAnonymousSearchRequestBuilder("EU", "a b");

        Assert.Equal("https://eu.mesk.skill.music.a2z.com/api/searchCatalogTracks", builder.Url);
        Assert.EndsWith("search/a%20b/tracks", builder.PageUrl);
        // The escaped quotes show the keyword is serialized into a JSON string that is itself a
        // field of the outer body.
        Assert.Contains("\\\"keyword\\\":\\\"a b\\\"", JsonConvert.SerializeObject(builder.Build()));
    }

    [Fact]
    public async Task Owned_playlists_are_read_from_the_offset_of_those_gathered_until_the_total()
    {
        // The first page reports three owned playlists but holds only two, so the endpoint must
        // ask again. The second body brings the third.
        using var server = new LocalServer(
            """{"numberOfOwnedPlaylists":3,"playlists":[{"title":"a"},{"title":"b"}]}""",
            """{"numberOfOwnedPlaylists":3,"playlists":[{"title":"c"}]}""");
        var baseUrl = AmazonUser.BaseUrl;
        AmazonUser.BaseUrl = server.Url;
        try
        {
            var user = new AmazonUser(new CookieContainer(), new UserInfo { Realm = "NA", CustomerId = "c1" });

            var result = await new PlaylistEndpoint(user).GetPlaylistsInLibrary();

            Assert.Equal(["a", "b", "c"], result!.Playlists.Select(x => x.Title));
            Assert.All(server.Requests, x => Assert.Equal("/NA/api/playlists/", x.Path));
            // The second request starts at offset 2, the number of playlists already gathered.
            Assert.Contains("\"entryOffset\":2", server.Requests[1].Body);
        }
        finally
        {
            AmazonUser.BaseUrl = baseUrl;
        }
    }

    /// <summary>
    /// Answers each request on 127.0.0.1 with the next of the given bodies and keeps what was asked.
    /// </summary>
    private sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new();
        public List<(string Path, string Body)> Requests { get; } = [];
        public string Url { get; }

        public LocalServer(params string[] bodies)
        {
            // Picks a random port between 20000 and 60000. HttpListener.Start throws if that port
            // is already taken.
            Url = $"http://127.0.0.1:{new Random().Next(20000, 60000)}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _ = Task.Run(async () =>
            {
                // Serves exactly as many requests as there are bodies, then the task ends.
                foreach (var body in bodies)
                {
                    var context = await _listener.GetContextAsync();
                    using var reader = new StreamReader(context.Request.InputStream);
                    // Requests is filled from the background task, and the test reads it only
                    // after its awaited call has returned.
                    Requests.Add((context.Request.Url!.AbsolutePath, await reader.ReadToEndAsync()));
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = "application/json";
                    await context.Response.OutputStream.WriteAsync(bytes);
                    context.Response.Close();
                }
            });
        }

        public void Dispose() => _listener.Close();
    }
}
