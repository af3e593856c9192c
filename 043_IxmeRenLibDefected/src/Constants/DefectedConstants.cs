/*
 * Holds the page addresses, XPath selectors, attribute name and missing-page text the client uses
 * to scrape release listings and album pages.
 */
namespace IxmeRen.Lib.Defected.Constants;

public static class DefectedConstants
{
    public static readonly string DefectedReleasesUrl = "https://defected.com/music/releases/label/defected";

    public static readonly string ReleasesUrls = "https://defected.com/music/releases";

    public static readonly string CardContentClassName = "card__play";

    /// <summary>
    /// Attribute holding HTML-encoded JSON, read both from listing cards and from an album page's
    /// player link.
    /// </summary>
    public static readonly string DataAttribute = "data-playlist";

    public static readonly string AlbumsUrlXPath = "//div[@class='card__title flex-grow']/a";

    public static readonly string AlbumTitleArtistXPath = "//meta[@property='og:title']/@content";

    public static readonly string AlbumImageXPath = "//meta[@property='og:image']/@content";

    public static readonly string AlbumTracksXPath = "//a[@data-role='player-trigger']";

    /// <summary>
    /// The client treats any loaded page whose HTML contains this text as missing.
    /// </summary>
    public static readonly string PageIsMissing = "The page you are looking for is missing or no longer available";
}
