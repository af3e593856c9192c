using IxmeRen.Lib.Plex.Models.ResourceModels;

namespace IxmeRen.Lib.Plex.Models.PlaylistModels
{
    /// <summary>
    /// What a change to a playlist on a server needs: the playlist, its server and a live
    /// connection to it.
    /// </summary>
    public sealed class PlaylistUpdateContext
    {
        public LocalItemIdentifier PlaylistIdentifier { get; init; } = null!;

        public Resources Server { get; init; } = null!;

        public Connection Connection { get; init; } = null!;

        /// <summary>
        /// The server's token and client identifier, as a new dictionary on each call.
        /// </summary>
        public Dictionary<string, string> GetAuthorizationParameters() => new()
        {
            { "X-Plex-Token", Server.AccessToken! },
            { "X-Plex-Client-Identifier", Server.ClientIdentifier! }
        };
    }
}
