using System.Text.RegularExpressions;


namespace IxmeRen.Shared.SearchEngine.StringProcessing;


public class SearchHelper
{
    // Multimedia marker removal (music videos, visualizers, closed captions, ...). The
    // "official (music )video" form only matches a parenthesized/bracketed marker.
    private static readonly string[] RedundantWordPatterns = [
        @"[\(\[]([^\(\[\)\]])*?(Official\s+)?(Visuali[zs]er|Audio|(Music|Lyric|HD|4K)?\s*Video)[\)\]]",
        @"\WClosed(\s+|-)Captioned"
    ];

    public static string RemoveRedundantWords(string title)
    {
        string updatedTitle = title;

        foreach (string wordPattern in RedundantWordPatterns)
        {
            updatedTitle = Regex.Replace(updatedTitle, wordPattern, string.Empty, RegexOptions.IgnoreCase);
        }

        return updatedTitle;
    }
}
