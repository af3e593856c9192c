/*
 * Endpoint addresses, each built on one shared base.
 */
namespace IxmeRen.Lib.You42.Constants;
public static class UrlConstants
{
    public const string BaseUrl = "https://api.you42.com/api/v2";
    public const string TopAlbumsUrl = $"{BaseUrl}/search/top-albums";
    public static string GetAlbumTracksUrl(string id)
    {
        // The id is inserted into the path unescaped.
        return $"{BaseUrl}/collection/{id}/content";
    }
}
