using IxmeRen.Lib.Plex.Models.PlaylistModels;
using IxmeRen.Lib.Plex.Models.ResourceModels;

namespace IxmeRen.Lib.Plex.Data
{
    public static class EndPoints
    {
        #region General

        private static readonly string SearchSegment = "/hubs/search";

        /// <summary>
        /// A relative path, unlike the absolute sign-in and user URLs near it.
        /// </summary>
        public static readonly string Login = "users/sign_in.xml";

        public static readonly string SignIn = "https://plex.tv/api/v2/users/signin";

        public static readonly string GetUser = "https://clients.plex.tv/api/v2/user";

        public static readonly string GetManagedUsers = "https://plex.tv/api/home/users";

        /// <summary>
        /// Has a {0} placeholder that must be filled, for example with string.Format, before the
        /// URL is requested.
        /// </summary>
        public static readonly string SwitchManagedUser = "https://plex.tv/api/v2/home/users/{0}/switch";

        public static readonly string GetPlaylists = "https://music.provider.plex.tv/playlists";

        public static readonly string MusicProvider = "https://music.provider.plex.tv";

        public static readonly string AddTrackUri = "provider://tv.plex.provider.music";

        public static readonly string MusicProviderSearchEndpoint = MusicProvider + "/" + SearchSegment;

        public static readonly string AddPlaylistM3U = "/playlists/upload";

        public static string Client { get; set; }

        public static string TrackUri(string serverClientIdentifier, string trackKey)
            => ServerLibrary(serverClientIdentifier) + trackKey;

        public static string LibraryMetadata(string serverClientIdentifier)
            => ServerLibrary(serverClientIdentifier) + "/library/metadata";

        public static string PlaylistsEndpoint(Connection connection)
            => connection.Uri + "/playlists";

        public static string LibrarySearchEndpoint(Connection connection)
            => connection.Uri + SearchSegment;

        public static string PlaylistEndpoint(Connection connection, LocalItemIdentifier playlistIdentifier)
            => PlaylistsEndpoint(connection) + "/" + playlistIdentifier.GetCleanMetadataKey();

        /// <summary>
        /// playlistKey is joined straight onto the Uri, so it must be a full path that starts with
        /// a slash.
        /// </summary>
        public static string PlaylistItemsEndpoint(Connection connection, string playlistKey)
            => connection.Uri + playlistKey;

        public static string LibraryMetadataEndpoint(Connection connection)
            => connection.Uri + "/library/metadata";

        /// <summary>
        /// Unlike the playlist key, trackKey gets a "/" put in front of it.
        /// </summary>
        public static string PlaylistTrackEndpoint(Connection connection, string playlistKey, string trackKey)
            => PlaylistItemsEndpoint(connection, playlistKey) + "/" + trackKey;

        public static string PostersEndpoint(Connection connection, string mediaItemId)
            => LibraryMetadataEndpoint(connection) + "/" + mediaItemId + "/posters";

        private static string ServerLibrary(string serverClientIdentifier)
            => "server://" + serverClientIdentifier + "/com.plexapp.plugins.library";

        #endregion

        /// <summary>
        /// Inside EndPoints this nested class hides the Resources model type with the same name.
        /// Its first two URLs are absolute, and the section and rate paths are relative.
        /// </summary>
        public static class Resources
        {
            public static readonly string Get = "https://plex.tv/api/v2/resources";

            public static readonly string GetServersXml = "https://plex.tv/pms/servers.xml";

            public static readonly string GetLibrarySection = "/library/sections";

            public static readonly string RateEndpoint = "/:/rate";

            public static readonly string MusicProvider = "tv.plex.agents.music";
        }

        public static class Tracks
        {
            public static readonly string Get = "https://music.provider.plex.tv/library/sections/saved/all";

            public static readonly string AddUrl = "https://music.provider.plex.tv/actions/save";
        }
    }
}
