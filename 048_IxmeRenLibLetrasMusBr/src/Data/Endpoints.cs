/*
 * Holds the absolute URLs used for sign-in, playlist calls and track search; the endpoint classes
 * append ids or search text to several of them.
 */
namespace IxmeRen.Lib.LetrasMusBr.Data;

/// <summary>
/// Endpoints
/// </summary>
internal static class Endpoints
{
    public const string DefaultUrl = "https://www.letras.mus.br";
    public const string AuthUrl = "https://accounts.letras.mus.br/v2/graphql/";
    
    public const string DefaultPlaylistUrl = "https://www.letras.mus.br/api/v2/playlists/";
    /// <summary>
    /// Prefix completed with the viewer's user id and a trailing slash.
    /// </summary>
    public const string GetPlaylistsUrl = "https://www.letras.mus.br/api/v2/playlists/users/";
    public const string CreatePlaylistUrl = "https://www.letras.mus.br/api/v2/playlists/users/new";
    
    public const string SearchTrackUrl = "https://solr.sscdn.co/letras/m1/?q=";
}
