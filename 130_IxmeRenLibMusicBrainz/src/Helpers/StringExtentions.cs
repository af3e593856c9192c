/*
 * Replaces newlines in a URL with spaces and trims its ends.
 */
namespace IxmeRen.Lib.MusicBrainz.Helpers;

internal static class StringExtentions
{
    public static string ValidateUrl(this string url)
    {
        return url.Replace('\n', ' ').Trim();
    }
}
