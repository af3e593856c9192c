/*
 * Drives OpenTidlSession against LocalServer, which answers requests in order with the JSON:API
 * bodies it was given, and checks both the requests sent and the models built. Session sets up a
 * client with access token t and a user country of NO, with the base URL at the server's v2 path.
 * Included holds the shared included items: two tracks, an album, an artist and an artwork, linked
 * through their relationships. The last two tests use no server: one deserializes a page with an
 * unknown included type, and the other builds cover URLs.
 */
using System.Net;
using System.Text;
using IxmeRen.Lib.Tidl.Exceptions;
using IxmeRen.Lib.Tidl.Methods;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Oauth2;
using IxmeRen.Lib.Tidl.Models.User;
using RestSharp;
using IxmeRen.Shared.Json;
using Tidl.Methods;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class TidalTests
{
    /// <summary>
    /// Both tracks point to album 10 and artist 20, and the album points to artwork 30, so a
    /// track's cover is reached through its album.
    /// </summary>
    private const string Included = """
        "included":[
          {"id":"1","type":"tracks","attributes":{"title":"Song","duration":"PT3M5S","createdAt":"2020-05-01T00:00:00Z","mediaTags":["LOSSLESS"]},
           "relationships":{"albums":{"data":[{"id":"10","type":"albums"}]},"artists":{"data":[{"id":"20","type":"artists"}]}}},
          {"id":"2","type":"tracks","attributes":{"title":"Other","duration":"PT1M","createdAt":"2021-05-01T00:00:00Z","mediaTags":[]},
           "relationships":{"albums":{"data":[{"id":"10","type":"albums"}]},"artists":{"data":[{"id":"20","type":"artists"}]}}},
          {"id":"10","type":"albums","attributes":{"title":"Album","releaseDate":"2020-01-01"},
           "relationships":{"coverArt":{"data":[{"id":"30","type":"artworks"}]},"artists":{"data":[{"id":"20","type":"artists"}]}}},
          {"id":"20","type":"artists","attributes":{"name":"Artist"}},
          {"id":"30","type":"artworks","attributes":{"files":[{"href":"https://127.0.0.1/1280.jpg"}]}}]
        """;

    [Fact]
    public async Task User_tracks_are_read_page_by_page_with_album_artist_and_cover()
    {
        // The first body has a links.next cursor, so a second request with that link is expected.
        // The second body has no next link, which ends the paging.
        using var server = new LocalServer(
            """{"data":[{"id":"1","type":"tracks"}],"links":{"next":"/userCollectionTracks/me/relationships/items?page%5Bcursor%5D=c2"},""" + Included + "}",
            """{"data":[{"id":"2","type":"tracks"}]}""");

        var tracks = await Session(server).GetUserTracks();

        // The first request adds countryCode from the user's Country and the include list.
        // ignoreCase lets the escaped commas be written as %2C or %2c.
        Assert.Equal("GET /v2/userCollectionTracks/me/relationships/items?countryCode=NO&include=items%2Citems.artists%2Citems.genres%2Citems.albums%2Citems.albums.coverArt",
            server.Requests[0], ignoreCase: true);
        // The follow-up request uses the next link exactly as given, under /v2, without adding
        // countryCode again.
        Assert.Equal("GET /v2/userCollectionTracks/me/relationships/items?page%5Bcursor%5D=c2", server.Requests[1]);
        var track = tracks.Single(x => x.Id == "1");
        Assert.Equal(("Song", "Album", "Artist"), (track.Title, track.Album, track.Artist));
        // Cover arts come from the file hrefs of the album's coverArt artwork.
        Assert.Equal(["https://127.0.0.1/1280.jpg"], track.CoverArts);
        // PT3M5S is an ISO 8601 duration: 3 minutes and 5 seconds, which is 185 seconds.
        Assert.Equal(TimeSpan.FromSeconds(185), track.Duration);
        // AudioQuality is expected from the track's mediaTags entry LOSSLESS.
        Assert.Equal("LOSSLESS", track.AudioQuality);
    }

    [Fact]
    public async Task Playlist_tracks_follow_the_entries_and_keep_each_entry_id()
    {
        // Track 2 appears twice, as entries e1 and e3. The result is expected to follow the order
        // of data, not of included.
        using var server = new LocalServer("""
            {"data":[{"id":"2","type":"tracks","meta":{"itemId":"e1"}},
                     {"id":"1","type":"tracks","meta":{"itemId":"e2"}},
                     {"id":"2","type":"tracks","meta":{"itemId":"e3"}}],
            """ + Included + "}");

        var tracks = await Session(server).GetPlaylistTracks("p1");

        Assert.StartsWith("GET /v2/playlists/p1/relationships/items?countryCode=NO&include=", server.Requests[0]);
        Assert.Equal(["2", "1", "2"], tracks.Select(x => x.Id));
        // MediaItemId keeps each entry's meta.itemId, so the two copies of track 2 stay distinct.
        Assert.Equal(["e1", "e2", "e3"], tracks.Select(x => x.MediaItemId));
    }

    [Fact]
    public async Task New_playlist_is_sent_as_a_public_json_api_resource()
    {
        using var server = new LocalServer("""{"data":{"id":"p9","type":"playlists","attributes":{"name":"n","description":"d","accessType":"PUBLIC"}}}""");

        var playlist = await Session(server).CreatePlaylist("n", "d");

        Assert.Equal("POST /v2/playlists", server.Requests[0]);
        // The body carries no id, and its accessType is PUBLIC even though CreatePlaylist was
        // given only a name and a description.
        Assert.Equal("""{"data":{"type":"playlists","attributes":{"name":"n","description":"d","accessType":"PUBLIC"}}}""", server.Bodies[0]);
        Assert.Equal(("p9", "n", "PUBLIC"), (playlist.Id, playlist.Title, playlist.AccessType));
    }

    private static OpenTidlSession Session(LocalServer server)
    {
        var configuration = new OpenTidlClientConfiguration(new Credentials { AccessToken = "t" })
        {
            User = new TidalUser { UserAttributes = new UserAttributes { Country = "NO" } }
        };
        // The RestClient base URL ends in v2, so every request path starts with /v2.
        return new OpenTidlSession(new OpenTidlClient(configuration, new RestClient(server.Url + "v2")));
    }

    /// <summary>
    /// Answers each request on 127.0.0.1 with the next of the given bodies and keeps the paths asked.
    /// </summary>
    private sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new();
        public List<string> Requests { get; } = [];
        public List<string> Bodies { get; } = [];
        public string Url { get; }

        public LocalServer(params string[] bodies)
        {
            // The port is drawn at random from 20000 to 59999, since Next's upper bound is
            // exclusive.
            var port = new Random().Next(20000, 60000);
            Url = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _ = Task.Run(async () =>
            {
                // Each body answers exactly one request, in order. Once the bodies run out the
                // loop ends, and no further request is read.
                foreach (var body in bodies)
                {
                    var context = await _listener.GetContextAsync();
                    // RawUrl keeps the path and query as sent, escapes included, and that is what
                    // the asserts compare.
                    Requests.Add(context.Request.HttpMethod + " " + context.Request.RawUrl);
                    using var reader = new StreamReader(context.Request.InputStream);
                    // Bodies gets one entry for every request, an empty string when nothing was
                    // sent, so its indexes line up with Requests.
                    Bodies.Add(await reader.ReadToEndAsync());
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.ContentType = "application/vnd.api+json";
                    await context.Response.OutputStream.WriteAsync(bytes);
                    context.Response.Close();
                }
            });
        }

        public void Dispose() => _listener.Close();
    }

    [Fact]
    public void Included_item_of_an_unknown_type_fails_the_page()
    {
        // Deserializing is expected to throw because genres is not a handled included type, even
        // though data is empty.
        Assert.Throws<TidalItemTypeNotSupportedException>(() =>
            JsonSerializer.Deserialize<RootDataModel<List<ItemBase>>>("""{"data":[],"included":[{"id":"1","type":"genres"}]}"""));
    }

    [Fact]
    public void Cover_url_turns_the_image_id_dashes_into_path_segments()
    {
        // Each dash in the image id becomes a slash in the path, and 160x160 is the size named in
        // the file.
        Assert.Equal("http://resources.wimpmusic.com/images/ab/cd/160x160.jpg", TidalCoverHelper.GetImageUrl("ab-cd"));
        // An empty id is expected to throw ArgumentNullException, the same exception type as for a
        // null id.
        Assert.Throws<ArgumentNullException>(() => TidalCoverHelper.GetImageUrl(""));
    }
}
