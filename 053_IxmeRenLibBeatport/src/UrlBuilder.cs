/*
 * Builds every address the client uses: auth endpoints on the main site, API endpoints under the
 * v4 API address, and public web pages for tracks, artists, labels and releases. Beatport's
 * SendRequestAsync refuses any request whose address starts with ApiUrl until a token is held, so
 * this prefix marks which calls need a login. The paths end in a slash so the next segment can be
 * appended directly.
 */
using IxmeRen.Lib.Beatport.ResponseModels;

namespace IxmeRen.Lib.Beatport;

internal static class UrlBuilder
{
    public const string MainUrl = "https://www.beatport.com";
    public const string ApiUrl = "https://api.beatport.com/v4";

    public static string AuthCallback => $"{MainUrl}/api/auth/callback/beatport/";
    public static string AuthCsrf => $"{MainUrl}/api/auth/csrf/";
    public static string AuthSession => $"{MainUrl}/api/auth/session/";

    /// <summary>
    /// Search results and tracks carry a slug from the server, which goes straight into the page
    /// path.
    /// </summary>
    public static string GetTrackUrl(TrackResponse item) => $"{MainUrl}/track/{item.Slug}/{item.Id}";
    public static string GetArtistUrl(ArtistSearchResponse item) => $"{MainUrl}/artist/{item.Slug}/{item.Id}";
    public static string GetReleaseUrl(ReleaseSearchResponse item) => $"{MainUrl}/release/{item.Slug}/{item.Id}";

    public static string GetArtistUrl(ArtistResponse item) => $"{MainUrl}/artist/{GetArtistPath(item)}";
    public static string GetLabelUrl(ArtistResponse item) => $"{MainUrl}/label/{GetArtistPath(item)}";

    /// <summary>
    /// Followed artists and labels have no slug here, so one is derived from the name by
    /// lower-casing it and turning spaces into hyphens: "Blue Room" with id 7 gives blue-room/7.
    /// </summary>
    private static string GetArtistPath(ArtistResponse item) => $"{item.Name.ToLower().Replace(' ', '-')}/{item.Id}";

    public static string Search => $"{ApiUrl}/catalog/search/";
    public static string User => $"{ApiUrl}/my/";

    public static string UserDownloads => $"{User}downloads/";
    public static string UserBeatport => $"{User}beatport/";
    public static string UserTracks => $"{UserBeatport}tracks/";
    public static string UserArtists => $"{UserBeatport}artists/";
    public static string UserLabels => $"{UserBeatport}labels/";
    public static string UserPlaylists => $"{User}playlists/";

    public static string BuildUserPlaylistUrl(string playlistId) => $"{UserPlaylists}{playlistId}/";

    public static string BuildUserPlaylistTracksUrl(string playlistId) => $"{BuildUserPlaylistUrl(playlistId)}tracks/";

    /// <summary>
    /// For playlist 42 this ends in /my/playlists/42/tracks/bulk/, and it serves both adding and
    /// deleting entries.
    /// </summary>
    public static string BuildModifyUserPlaylistTracksUrl(string playlistId) => $"{BuildUserPlaylistTracksUrl(playlistId)}bulk/";
}
