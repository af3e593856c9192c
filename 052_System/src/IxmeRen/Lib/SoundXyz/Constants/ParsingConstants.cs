/*
 * Holds the substrings and the segment count that identify kinds of page address: playlist, genre
 * search, sounds listing, collection, viral and top charts, upcoming drops and track links.
 */
namespace IxmeRen.Lib.SoundXyz.Constants;

internal static class ParsingConstants
{
	internal const string PlaylistEndpointKeyword = "playlist";

	internal const string GenreEndpointKeyword = "search_genre";

	internal const string SoundsEndpointKeyword = "explore_type=sounds";

	internal const string UserCollectionsEndpoitnKeyword = "collection";

	internal const int TrackEndpointSegmentsNumber = 3;

	internal const string ViralChartsEndpointKeyword = "charts/viral";

	internal const string TopChartsEndpointKeyword = "charts/top";

	internal const string UpcomingDropsEndpointKeyword = "upcoming";

	internal const string SoundsUrlSegment = "sounds";
}
