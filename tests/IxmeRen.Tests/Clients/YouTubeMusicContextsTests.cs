/*
 * Checks the JSON bodies that the YouTube Music request contexts serialize to. Each context is
 * written with the program's JsonSerializer, parsed again into a JObject, and probed by path for
 * the client block and for the fields of its own request.
 */
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using IxmeRen.Shared.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class YouTubeMusicContextsTests
{
    /// <summary>
    /// Going through a JObject lets each assertion reach nested fields by path, whatever the C#
    /// shape of the context classes.
    /// </summary>
    private static JObject Body(object context) => JObject.Parse(JsonSerializer.Serialize(context));

    [Fact]
    public void Request_bodies_name_their_client_and_carry_their_fields()
    {
        // An album browse puts client name WEB_REMIX and language "en" under context.client, the
        // id at the top level, and the page type nested under
        // browseEndpointContextSupportedConfigs.
        var album = Body(new BrowseContext("MPREb_1", PageType.MUSIC_PAGE_TYPE_ALBUM));
        Assert.Equal("WEB_REMIX", (string)album.SelectToken("context.client.clientName"));
        Assert.Equal("en", (string)album.SelectToken("context.client.hl"));
        Assert.NotNull(album.SelectToken("context.client.mainAppWebInfo.pwaInstallabilityStatus"));
        Assert.Equal("MPREb_1", (string)album["browseId"]);
        Assert.Equal("MUSIC_PAGE_TYPE_ALBUM",
            (string)album.SelectToken("browseEndpointContextSupportedConfigs.browseEndpointContextMusicConfig.pageType"));

        // Without a page type, the whole browseEndpointContextSupportedConfigs object is left out
        // of the body rather than written empty.
        Assert.Null(Body(new BrowseContext("FEmusic_home"))["browseEndpointContextSupportedConfigs"]);

        // The second constructor argument is sent as "params", beside the query.
        var search = Body(new SearchContext("abba", "TOKEN"));
        Assert.Equal(("abba", "TOKEN"), ((string)search["query"], (string)search["params"]));

        Assert.Equal("OLAK5uy_1", (string)Body(new AddAlbumContext("OLAK5uy_1")).SelectToken("target.playlistId"));
        // The channel ids are written as an array in the order they are given.
        Assert.Equal(new[] { "UC1", "UC2" }, Body(new SubscribeArtistsContext(new[] { "UC1", "UC2" }))["channelIds"]!.Values<string>());

        // Account and channel calls go to the plain web client.
        Assert.Equal("WEB", (string)Body(new BaseContext()).SelectToken("context.client.clientName"));
    }
}
