namespace IxmeRen.Lib.JamendoAPI.Constants
{
    /// <summary>
    /// All URLs share the v3.0 base; the playlists URL already carries a query string.
    /// </summary>
    internal static class Endpoints
    {
        private static string JamendoBaseEndpoint = "https://api.jamendo.com/v3.0";
        /// <summary>
        /// The "include=tracks" is already present, so further parameters must be appended with
        /// "&amp;".
        /// </summary>
        public static string GetPlaylists() => $"{JamendoBaseEndpoint}/playlists/?include=tracks";
        public static string GetTracksByPlaylist() => $"{JamendoBaseEndpoint}/playlists/tracks";
        public static string GetTracks() => $"{JamendoBaseEndpoint}/users/tracks";
    }
}
