/*
 * Builds the request URLs for the user, playlist and search endpoints, putting the user id into
 * the path and, for GET requests, into a shared query string of language, device and platform
 * fields.
 */
namespace IxmeRen.Lib.Hungama.Constants
{
    public static class HungamaUrls
    {
        private const string BaseApiUrl = "https://ugc.api.hungama.com/v1/user/";

        /// <summary>
        /// With user id 42 this ends in uid=42, so GetProfileUrl("42") gives
        /// user/42/profile?alang=en…&amp;uid=42.
        /// </summary>
        private static string GetBaseApiQuery(string userId) => $"alang=en&mlang=en&vlang=en&device=web&platform=a&uid={userId}";

        public static string GetProfileUrl(string userId) => BaseApiUrl + userId + "/profile?" + GetBaseApiQuery(userId);

        public static string GetPlaylistsUrl(string userId) => $"{BaseApiUrl}{userId}/playlist?requestinguid={userId}&{GetBaseApiQuery(userId)}";

        public static string GetPlaylistTracksUrl(string playlistId, string userId) => $"{BaseApiUrl}playlist/{playlistId}?{GetBaseApiQuery(userId)}";

        /// <summary>
        /// The POST URLs have no query string; the user id also travels in the JSON body.
        /// </summary>
        public static string GetPlaylistCreateUrl(string userId) => BaseApiUrl + userId + "/playlist";

        public static string GetAddTrackToPlaylistUrl(string playlistId, string userId) => $"{BaseApiUrl}{userId}/playlist/{playlistId}/content"; 

        public static string GetSearchUrl(string query, string userId) => $"https://chsearch.api.hungama.com/v1/search/{query}?{GetBaseApiQuery(userId)}";
    }
}
