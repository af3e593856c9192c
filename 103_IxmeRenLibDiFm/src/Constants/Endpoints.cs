/*
 * Builds the request URLs for the client's queries under one shared base; the API key travels as a
 * query-string value, and page numbers and sizes are inserted as given.
 */
namespace IxmeRen.Lib.DiFm.Constants;

internal static class Endpoints
{
    public const string ApiBase = "https://api.audioaddict.com/v1/di";

    /// <summary>
    /// Computed once, when the type is initialized, unlike the methods, which build a new string on
    /// each call.
    /// </summary>
    public static readonly string AuthUrl = $"{ApiBase}/members/authenticate";

    public static string GetLikedTracks(string apiKey, ushort page, ushort perPage)
    {
        return $"{ApiBase}/members/1/track_votes?vote_type=up&api_key={apiKey}&page={page}&per_page={perPage}";
    }

    public static string GetFollowedPlaylists(string apiKey)
    {
        return $"{ApiBase}/members/1/followed_items/playlist?order_by=follow_date&api_key={apiKey}";
    }

    public static string GetPlaylistListenHistory(long playlistId, string apiKey)
    {
        return $"{ApiBase}/listen_history?playlist_id={playlistId}&api_key={apiKey}";
    }
}
