/*
 * Base URLs for each KuGou API area. Callers append a path such as "info" or "song", and the
 * search URL gets the search type appended.
 */
namespace IxmeRen.Lib.KuGou.Endpoints;

internal static class EndpointConstants
{
    public const string AlbumEndpoint = "http://mobilecdn.kugou.com/api/v3/album/";
    public const string ArtistEndpoint = "http://mobilecdn.kugou.com/api/v3/singer/";
    public const string RankingEndpoint = "http://mobilecdn.kugou.com/api/v3/rank/";
    public const string TrackEndpoint = "http://mobilecdn.kugou.com/api/v3/song/";
    public const string SearchEndpoint = "http://msearch.kugou.com/api/v3/search/";
}
