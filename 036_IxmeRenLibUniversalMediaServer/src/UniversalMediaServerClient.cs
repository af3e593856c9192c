/*
 * Initialize stores the server address in the static navigation manager, gets a session uuid from
 * a GET on the player URI, and builds all four endpoints with that uuid. The endpoint properties
 * stay unset until it completes. Because the address is static, a later Initialize redirects the
 * requests of every existing client.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.UniversalMediaServer.Endpoints;
using IxmeRen.Lib.UniversalMediaServer.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.UniversalMediaServer;

public class UniversalMediaServerClient
{
    public PlaylistsEndpoint Playlists { get; set; }
    public AlbumsEndpoint Albums { get; set; }
    public ArtistsEndpoint Artists { get; set; }
    public TracksEndpoint Tracks { get; set; }

    public async Task Initialize(string ip)
    {
        UmsNavigationManager.InitializeIp(ip);

        var creds = await RestSharpRequest.ApiActionAsync<CredsResponse>(UmsNavigationManager.PlayerUri, Method.Get);
        var uuid = creds.Uuid;

        Playlists = new PlaylistsEndpoint(uuid);
        Albums = new AlbumsEndpoint(uuid);
        Artists = new ArtistsEndpoint(uuid);
        Tracks = new TracksEndpoint(uuid);
    }
}
