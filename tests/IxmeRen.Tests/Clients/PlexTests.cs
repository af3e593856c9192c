/*
 * Checks parts of the IxmeRen.Lib.Plex client without a server. It covers models read from inline
 * JSON through IxmeRen.Shared.Json, the URL built by EndPoints.PlaylistEndpoint, the token
 * parameters from PlaylistUpdateContext, and SearchHelper.ReadHub picking hubs by type.
 */
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.LocalTrackModels;
using IxmeRen.Lib.Plex.Models.PlaylistModels;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Lib.Plex.Models.SectionModels;
using IxmeRen.Lib.Plex.Models.TrackModels;
using IxmeRen.Shared.Json;
using Xunit;

namespace IxmeRen.Tests.Clients;

public class PlexTests
{
    /// <summary>
    /// Both shapes, a lone Directory object and an array holding one, are expected to give a list
    /// with a single section.
    /// </summary>
    [Theory]
    [InlineData("""{"MediaContainer":{"Directory":{"key":"1","type":"artist"}}}""")]
    [InlineData("""{"MediaContainer":{"Directory":[{"key":"1","type":"artist"}]}}""")]
    public void Section_list_reads_from_a_single_object_or_an_array(string json)
    {
        var sections = JsonSerializer.Deserialize<RootSections>(json).MediaContainer!.Directory;

        Assert.Equal("1", Assert.Single(sections).Key);
    }

    [Fact]
    public void Local_track_path_is_the_file_of_its_first_media_part()
    {
        // Media here is a single object, not an array. Path is expected to be the file of its
        // first Part.
        const string json = """{"MediaContainer":{"Metadata":[{"key":"/library/metadata/7","Media":{"Part":[{"file":"/music/a.flac"}]}}]}}""";

        var track = Assert.Single(JsonSerializer.Deserialize<RootLocalTracks>(json).MediaContainer!.Metadata);

        Assert.Equal("/music/a.flac", track.Path);
    }

    [Fact]
    public void Playlist_endpoint_names_the_playlist_by_its_clean_key()
    {
        var connection = new Connection { Uri = "http://127.0.0.1:32400" };

        // The identifier's first value is /playlists/12/items. The expected URL is the connection
        // Uri plus /playlists/12, so the /items part is not kept.
        var url = EndPoints.PlaylistEndpoint(connection, new LocalItemIdentifier("/playlists/12/items", "12", "srv"));

        Assert.Equal("http://127.0.0.1:32400/playlists/12", url);
    }

    [Fact]
    public void Playlist_update_context_signs_with_the_server_token_and_identifier()
    {
        var context = new PlaylistUpdateContext
        {
            PlaylistIdentifier = new LocalItemIdentifier("/playlists/1/items", "1", "srv"),
            Server = new Resources { AccessToken = "tok", ClientIdentifier = "srv" },
            Connection = new Connection { Uri = "http://127.0.0.1:32400" }
        };

        // Adding to the returned dictionary doesn't touch the context: a second call still gives
        // two entries, so each call is expected to build a new collection.
        var parameters = context.GetAuthorizationParameters();
        parameters.Add("uri", "x");

        Assert.Equal("tok", parameters["X-Plex-Token"]);
        Assert.Equal("srv", parameters["X-Plex-Client-Identifier"]);
        Assert.Equal(2, context.GetAuthorizationParameters().Count);
    }

    [Fact]
    public void Hub_search_reads_only_the_hubs_of_the_asked_type()
    {
        const string json = """
            {"MediaContainer":{"Hub":[
              {"type":"album","Metadata":[{"title":"An album"}]},
              {"type":"track","Metadata":{"title":"A track"}}]}}
            """;

        // Only the track hub is read, even though the album hub comes first. Its Metadata is a
        // single object rather than an array.
        var tracks = SearchHelper.ReadHub<Track>(json, HubTypes.Tracks);

        Assert.Equal("A track", Assert.Single(tracks).Title);
        // An empty response is expected to give an empty list instead of throwing.
        Assert.Empty(SearchHelper.ReadHub<Track>("", HubTypes.Tracks));
    }
}
