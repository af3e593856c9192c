/*
 * Holds the 7digital site address, the endpoints built on it and a helper that makes hrefs
 * absolute.
 */
namespace IxmeRen.Lib._7Digital.Constants;

public static class _7DigitalConstants
{
    public const string BaseUrl = "https://us.7digital.com";
    public const string GetUserDetailsEndpoint = BaseUrl + "/user/details";
    public const string GetYourMusicEndpoint = BaseUrl + "/yourmusic";
    public const string GetBasketEndpoint = BaseUrl + "/basket/items";

    /// <summary>
    /// For example "/yourmusic" becomes BaseUrl + "/yourmusic"; any string already containing
    /// BaseUrl, anywhere in it, is returned unchanged.
    /// </summary>
    public static string GetUrlFromApiHref(string pageEndpoint) =>
        pageEndpoint.Contains(BaseUrl) ? pageEndpoint : BaseUrl + pageEndpoint;
}
