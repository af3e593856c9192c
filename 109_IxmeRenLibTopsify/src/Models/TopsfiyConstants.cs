/*
 * Addresses and XPath queries the parser uses to fetch details and scrape track rows.
 */
namespace IxmeRen.Lib.Topsify.Models;

public static class TopsfiyConstants
{
    /// <summary>
    /// Prefix matching every track list item; each query appends the child that holds one field.
    /// </summary>
    private const string _baseXPath = "//*[@id=\"__next\"]/div/div/div[2]/div/div/ol/li/";

    public const string BaseUrl = "https://open.spotify.com/embed/playlist/";

    public const string BaseApiUrl = "https://api.topsify.com/playlists/";

    public const string TitleXPath = _baseXPath + "h3";
    public const string ArtistXPath = _baseXPath + "h4/text()";
    public const string DurationXPath = _baseXPath + "div[2]";
}
