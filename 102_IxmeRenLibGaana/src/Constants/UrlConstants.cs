/*
 * Compile-time URL pieces where the song, playlist and artist prefixes are interpolated from
 * BaseUrl and end in a slash.
 */
namespace IxmeRen.Lib.Gaana.Constants
{
    public class UrlConstants
    {
        public const string BaseUrl = "https://gaana.com";
        /// <summary>
        /// Relative path segments that carry no host.
        /// </summary>
        public const string ApiV2 = "/apiv2";
        public const string Api = "/api";
        public const string SongUrl = $"{BaseUrl}/song/";
        public const string PlaylistUrl = $"{BaseUrl}/playlist/";
        public const string ArtistUrl = $"{BaseUrl}/artist/";

        public const string BaseUrlWithoutPrefix = "gaana.com";

    }
}
