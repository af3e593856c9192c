namespace IxmeRen.Lib.YouTube.Core.Constants;

/// <summary>
/// Represents constants used for URL construction in YouTube API requests.
/// </summary>
public static class UrlConstants
{
    /// <summary>
    /// Additional parameters to be included in the URL for API requests.
    /// </summary>
    public const string AdditionslParams = "?key=YOUR_API_KEY";
}
