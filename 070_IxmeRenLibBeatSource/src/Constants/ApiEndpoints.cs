/*
 * Base URLs and relative paths; callers join them as ApiUrl + "/" + path, so paths carry no
 * leading slash.
 */
namespace IxmeRen.Lib.BeatSource.Constants;

internal static class ApiEndpoints
{
    internal const string ApiUrl = "https://api.beatsource.com";
    internal const string WebUrl = "https://www.beatsource.com";

    internal const string LoginApiPath = "api/auth/login";
    internal const string SubscriptionsApiPath = "v4/my/subscriptions/";
    internal const string GetMyPlaylistsApiPath = "v4/my/playlists/";
    internal const string SearchApiPath = "v4/catalog/search/";
    /// <summary>
    /// Same path as the playlist list, so one POST here creates a playlist.
    /// </summary>
    internal const string CreatePlayListApiPath = "v4/my/playlists/";
    /// <summary>
    /// Takes the playlist id through string.Format.
    /// </summary>
    internal const string PlayListTracksApiPath = "v4/catalog/playlists/{0}/tracks/";
    internal const string AddTracksApiPath = "v4/my/playlists/{0}/tracks/bulk/";
}
