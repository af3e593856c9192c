/*
 * Substrings the parser looks for in an incoming URL to pick which kind of listing to fetch.
 */
namespace IxmeRen.Lib.SoribadaUrl.Constants;

internal static class ParsingConstants
{
    internal const string PlaylistEndpointKeyword = "playlist";

    internal const string AlbumEndpointKeyword = "album";

    internal const string ArtistEndpointKeyword = "artist";

    internal const string GenreEndpointKeyword = "genre";

    internal const string ChartEndpointKeyword = "chart";

    /// <summary>
    /// The first of these found in a chart URL names the chart.
    /// </summary>
    internal static readonly string[] ChartKeywords = { "realtime", "daily", "weekly", "monthly" };
}
