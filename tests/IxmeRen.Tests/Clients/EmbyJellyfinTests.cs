/*
 * Runs EmbyApi and JellyfinApi against a MediaServerStandIn on a free loopback port, with a
 * three-track library and the account ann with password secret. xUnit makes a new class instance
 * for each test, so every test gets its own server from the constructor, and Dispose shuts that
 * server down. Each test signs in through SignIn first, then reads albums, artists, search results
 * or playlists through the api's endpoints.
 */
using System.Net;
using System.Net.Sockets;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.Emby;
using IxmeRen.Lib.Emby.Core;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.Lib.Jellyfin;
using IxmeRen.MediaServer;
using Xunit;

namespace IxmeRen.Tests.Clients;

/// <summary>
/// Emby's and Jellyfin's clients (013 through 050 and 066) against the stand-in media server on 127.0.0.1.
/// </summary>
public sealed class EmbyJellyfinTests : IDisposable
{
    /// <summary>
    /// Alpha has two artists, so it is expected under both Ann and Bob. Gamma has no AlbumArtist.
    /// </summary>
    private const string Library = """
        {"Tracks": [
          {"Name": "Alpha", "Artists": ["Ann", "Bob"], "Album": "First", "AlbumArtist": "Ann", "Seconds": 200},
          {"Name": "Beta", "Artists": ["Ann"], "Album": "First", "AlbumArtist": "Ann", "Seconds": 180},
          {"Name": "Gamma", "Artists": ["Cid"], "Album": "Second", "Seconds": 240}]}
        """;

    private readonly MediaServerStandIn _server;
    private readonly string _address;

    public EmbyJellyfinTests()
    {
        // Port 0 lets the OS pick a free port. The probe listener is stopped at once, and only its
        // port number is kept for the server's prefix.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        _address = $"127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
        probe.Stop();
        _server = new MediaServerStandIn($"http://{_address}/", "ann", "secret", MediaLibrary.FromJson(Library));
    }

    public void Dispose() => _server.Dispose();

    /// <summary>
    /// AuthorizationData gets the address without a scheme. Every test calls this before its first
    /// endpoint call.
    /// </summary>
    private Task SignIn(BaseApi api, string password = "secret")
        => api.AuthorizationAsync(new AuthorizationData("ann", password, _address));

    [Fact]
    public async Task Jellyfin_signs_in_and_reads_albums_artists_and_a_search()
    {
        var api = new JellyfinApi();
        await SignIn(api);

        var albums = await api.AlbumEndpoint.GetAlbums();
        var artists = await api.ArtistEndpoint.GetArtists();
        // The search text holds Gamma's name and its artist, and only Gamma is expected back.
        var found = await api.TrackEndpoint.GetAllTracks("gamma cid");

        Assert.Equal(new[] { "First", "Second" }, albums!.Select(album => album.Name));
        // albums[0] is First, which holds Alpha and Beta in library order.
        Assert.Equal(new[] { "Alpha", "Beta" }, albums[0].Tracks.Select(track => track.Name));
        Assert.Equal(new[] { "Alpha", "Beta" }, artists!.Single(artist => artist.Name == "Ann").Tracks.Select(track => track.Name));
        Assert.Equal("Alpha", Assert.Single(artists.Single(artist => artist.Name == "Bob").Tracks).Name);
        Assert.Equal("Gamma", Assert.Single(found).Name);
    }

    [Fact]
    public async Task A_wrong_password_is_refused_as_bad_credentials()
    {
        await Assert.ThrowsAsync<AuthorizationException>(() => SignIn(new EmbyApi(), "wrong"));
    }

    [Theory]
    [InlineData(false)] // Emby: form fields, the new tracks appended
    [InlineData(true)] // Jellyfin: JSON, the playlist's whole list sent again
    public async Task A_created_playlist_keeps_the_tracks_added_to_it_until_deleted(bool jellyfin)
    {
        BaseApi api = jellyfin ? new JellyfinApi() : new EmbyApi();
        await SignIn(api);
        var tracks = await api.TrackEndpoint.GetAllTracks();

        // Mix starts with Alpha. AddTracksToPlaylist then gets the current list (Alpha) and the
        // new one (Gamma), so both client styles must end at Alpha then Gamma, with no second
        // Alpha.
        var created = await api.PlaylistEndpoint.CreatePlaylist("Mix", new List<string> { tracks[0].Id });
        await api.PlaylistEndpoint.AddTracksToPlaylist(created.Id, new[] { tracks[0].Id }, new[] { tracks[2].Id });

        var playlist = Assert.Single(await api.PlaylistEndpoint.GetPlaylists());
        Assert.Equal("Mix", playlist.Name);
        Assert.Equal(new[] { "Alpha", "Gamma" }, playlist.Tracks.Select(track => track.Name));

        // After the delete, the server is expected to hold no playlists, so this instance's server
        // started with none.
        await api.PlaylistEndpoint.DeletePlaylist(playlist.Id);
        Assert.Empty(await api.PlaylistEndpoint.GetPlaylists());
    }
}
