/*
 * Holds the request URLs for the albums web API. The three list URLs are fixed at compile time
 * from the base address, the endpoint and shared query parameters, and the track URL is built per
 * album id at run time.
 */
namespace IxmeRen.Lib.HDtracks.Constants;

public static class ApiConstants
{
    public const string BaseApiUrl = "https://hdtracks.azurewebsites.net/api/v1/";
    private const string AlbumsEndpoint = "albums/";
    private const string TokenQuery = "token=123456789";
    private const string ReverseDirectionQuery = "direction=-1";
    /// <summary>
    /// Every list URL asks only for page 1 with up to 100 results, plus the token.
    /// </summary>
    private const string BaseQueryParameters = $"&perPage=100&page=1&{TokenQuery}";

    public const string NewReleasesAlbumsUrl = $"{BaseApiUrl}{AlbumsEndpoint}latest?sort=date&direction=-1{BaseQueryParameters}";
    public const string BestSellersAlbumsUrl = $"{BaseApiUrl}{AlbumsEndpoint}popular?sort=popularity&direction=-1{BaseQueryParameters}";
    /// <summary>
    /// Sorts by date ascending (direction=1), while the other two lists sort descending.
    /// </summary>
    public const string PreOrdersAlbumsUrl = $"{BaseApiUrl}{AlbumsEndpoint}preorders?sort=date&direction=1{BaseQueryParameters}";

    public static string GetAlbumTracksUrl(string id)
    {
        const string mqaEnabled = "mqa=enabled";

        // The id goes into the path unchanged: id 42 gives album/42 followed by the token and mqa
        // query.
        return $"{BaseApiUrl}album/{id}?{TokenQuery}&{mqaEnabled}";
    }
}
