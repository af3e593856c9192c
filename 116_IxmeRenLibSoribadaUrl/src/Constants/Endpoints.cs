/*
 * Relative API paths appended to the parser's base URLs; RestSharp fills the {id} and {chartType}
 * placeholders, and the playlist path takes its id as a query parameter.
 */
namespace IxmeRen.Lib.SoribadaUrl.Constants;

internal static class Endpoints
{
    internal const string GetPlaylistByIdEndpoint = "playlist/detail";

    internal const string GetAlbumByIdEndpoint = "album/main/{id}/json";

    internal const string GetArtistsTracksEndpoint = "artist/songs/{id}/json/?page=1&size=1000000";

    internal const string GetGenreTracksEndpoint = "genre/songs/{id}/json/?size=1000";

    internal const string GetChartTracksEndpoint = "charts/songs/{chartType}/json/?page=1&size=1000000";
}
