/*
 * Class names and relative XPath expressions that the parser uses to find the headline title and
 * each song entry.
 */
namespace IxmeRen.Lib.SetlistFmUrl;

public static class ParsingConstants
{
    public const string PlaylistContainerClass = "setlistList";
    public const string TrackPath = "div[1]/a";
    /// <summary>
    /// Fallback path, tried only when TrackPath matches nothing in an entry.
    /// </summary>
    public const string TrackTapePath = "div[2]/span";
    public const string TitleContainerClass = "setlistHeadline";
    public const string TitleContainerPahth = "h1/strong/span/a/span";
}
