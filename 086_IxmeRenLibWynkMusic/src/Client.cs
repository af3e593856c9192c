/*
 * Builds the artist, playlist and track endpoints around one shared UserInfo object and exposes
 * them together, so changing that object's token or user id affects every endpoint at once.
 */
using IxmeRen.Lib.WynkMusic.Endpoints;

namespace IxmeRen.Lib.WynkMusic;

public class Client : BaseEndpoint
{
    public Client(Model.UserInfo userInfo) : base(userInfo)
    {
        ArtistEndpoint = new ArtistEndpoint(userInfo);
        PlaylistEndpoint = new PlaylistEndpoint(userInfo);
        TrackEndpoint = new TrackEndpoint(userInfo);
    }

    public Endpoints.Abstractions.IArtistEndpoint ArtistEndpoint { get; set; }
    public Endpoints.Abstractions.IPlaylistEndpoint PlaylistEndpoint { get; set; }
    public Endpoints.Abstractions.ITrackEndpoint TrackEndpoint { get; set; }

    /// <summary>
    /// Only checks that a token is present, so an empty string counts as authenticated even though
    /// HMACSHA1 later rejects an empty key.
    /// </summary>
    public bool IsAuthenticated()
    {
        return UserInfo.AccessToken != null;
    }
}
