/*
 * Builds the API's URLs by joining paths onto the v1 root. The user and library paths are
 * constants fixed at compile time. The catalogue paths are properties that are worked out again on
 * each read from Storefront.CurrentStorefront, so a change of storefront applies to every
 * catalogue URL asked for after it.
 */
using IxmeRen.Lib.Apple.Helpers;

namespace IxmeRen.Lib.Apple.Const
{
    /// <summary>
    /// The service's paths; the catalogue ones follow the current storefront.
    /// </summary>
    public static class Endpoints
    {
        public const string AppleApiUrl = "https://api.music.apple.com/v1";

        public const string AppleUserEndpoint = AppleApiUrl + "/me";

        public const string LibraryEndpoint = AppleUserEndpoint + "/library";

        public const string LibraryPlaylistsEndpoint = LibraryEndpoint + "/playlists";

        public const string LibrarySongsEndpoint = LibraryEndpoint + "/songs";

        public const string LibraryArtistsEndpoint = LibraryEndpoint + "/artists";

        public const string LibraryAlbumsEndpoint = LibraryEndpoint + "/albums";

        public const string LibraryVideosEndpoint = LibraryEndpoint + "/music-videos";

        /// <summary>
        /// Followed by the year, e.g. ".../music-summaries/2024/view/top-songs".
        /// </summary>
        public const string TopItemsByYearEndpoint = AppleUserEndpoint + "/music-summaries/";

        /// <summary>
        /// Followed by "year-month".
        /// </summary>
        public const string TopItemsByMonthEndpoint = AppleUserEndpoint + "/music-summaries/";

        public static string CatalogEndpoint => AppleApiUrl + "/catalog/" + Storefront.CurrentStorefront;

        public static string CatalogPlaylistsEndpoint => CatalogEndpoint + "/playlists";

        public static string CatalogAlbumsEndpoint => CatalogEndpoint + "/albums";

        public static string CatalogSongsEndpoint => CatalogEndpoint + "/songs";

        public static string CatalogSearchEndpoint => CatalogEndpoint + "/search";
    }
}
