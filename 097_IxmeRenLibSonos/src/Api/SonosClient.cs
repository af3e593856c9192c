/*
 * Single entry point that exposes the track, playlist, album and artist endpoints over one
 * network.
 */
using IxmeRen.Lib.Sonos.Api.Endpoints;
using IxmeRen.Lib.Sonos.Models;

namespace IxmeRen.Lib.Sonos.Api;

public class SonosClient
{
    public TracksEndpoint Tracks { get; }
    public PlaylistEndpoint Playlists { get; }
    public AlbumEndpoint Albums { get; }
    public ArtistEndpoint Artists { get; }

    /// <summary>
    /// All four endpoints get the same network instance and read its selected speaker per call.
    /// </summary>
    public SonosClient(SonosNetwork network)
    {
        Tracks = new TracksEndpoint(network);
        Playlists = new PlaylistEndpoint(network);
        Albums = new AlbumEndpoint(network);
        Artists = new ArtistEndpoint(network);
    }
}
