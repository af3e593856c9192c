/*
 * Builds the Zvooq API URLs, where only the path or query varies per call. Playlist ids and search
 * values are inserted exactly as given, so the caller must escape the SearchTrack query.
 */
namespace IxmeRen.Lib.Zvooq;

static class Endpoints
{
    public static readonly string LoginOrRegister = "https://zvuk.com/api/login_or_register";
    public static readonly string Playlist = "https://zvuk.com/api/playlist";
    public static string AddTrackToPlaylist(int playlistId)
    {
        return $"https://zvuk.com/api/playlist/{playlistId}/track";
    }
    public static string SearchTrack(string query, int limit)
    {
        return $"https://zvuk.com/sapi/search?query={query}&include=artist%20track&limit={limit}";
    }
    public static string GetPlaylistById(int playlistId)
    {
        return $"https://zvuk.com/api/playlist/{playlistId}/";
    }
    public static string DeletePlaylistById(int playlistId)
    {
        return $"https://zvuk.com/api/playlist/{playlistId}?_method=DELETE";
    }
}
