/*
 * Builds absolute Dailymotion API URLs from ApiRoot. Ids are inserted into paths without encoding.
 */
namespace IxmeRen.Lib.Dailymotion.Constants;

public static class Endpoints
{
    public static readonly string ApiRoot = "https://api.dailymotion.com";

    /// <summary>
    /// Computed once from ApiRoot when the type is initialized; used both for the code exchange and
    /// for token refresh.
    /// </summary>
    public static readonly string AuthToken = ApiRoot + "/oauth/token";

    /// <summary>
    /// The owner query is already part of this URL, and callers add limit and page through
    /// WithQueryParameters.
    /// </summary>
    public static string GetPlaylists() => $"{ApiRoot}/playlists?owner=me";

    public static string GetVideosByPlaylistId(string playlistId) => $"{ApiRoot}/playlist/{playlistId}/videos";

    public static string SearchVideos() => $"{ApiRoot}/videos";

    public static string AddVideoToPlaylist(string playlistId, string videoId)
    {
        return $"{ApiRoot}/playlist/{playlistId}/videos/{videoId}";
    }
}
