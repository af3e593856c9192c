/*
 * Builds absolute API URLs by appending resource paths to one base address.
 */
namespace IxmeRen.Lib.JamendoAPI.Constants
{
    public static partial class Endpoints
    {
        public static readonly string APIV3 = "https://api.jamendo.com/v3.0";

        /// <summary>
        /// Static initializers run in declaration order, so APIV3 must stay above this line or the
        /// prefix will be missing from AuthToken.
        /// </summary>
        public static readonly string AuthToken = APIV3 + "/oauth/grant";
        public static string GetPlaylists()
        {
           return APIV3 + "/playlists";
        }

        public static string GetTracksByPlaylist()
        {
            return APIV3 + "/playlists/tracks";
        }

        public static string GetArtists()
        {
            return APIV3 + "/users/artists";
        }

        public static string GetTracks()
        {
            return APIV3 + "/users/tracks";
        }

        public static string GetAlbums()
        {
            return APIV3 + "/users/albums";
        }

        public static string GetTracksByAlbum()
        {
            return APIV3 + "/albums/tracks";
        }
    }
}
