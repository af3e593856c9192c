/*
 * Query parameter names for paging and for track searches.
 */
namespace IxmeRen.Lib.BeatSource.Constants;

internal static class ApiParameters
{
    internal const string PageParameter = "page";
    internal const string PerPageParameter = "per_page";
    internal const string SearchParameter = "q";
    internal const string SearchTypeParameter = "type";
    internal const string SearchTrackTypeParameter = "tracks";
}
