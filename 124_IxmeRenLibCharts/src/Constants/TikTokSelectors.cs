/*
 * CSS selectors for the chart markup; each compares the whole class attribute string, so elements
 * match only with exactly these classes, in this order.
 */
namespace IxmeRen.Lib.Charts.Constants
{
    public class TikTokSelectors
    {
        public const string Track_All = "li[class='jsx-3696330819 song stopped']";
        public const string Track_Id =
            "div[class='jsx-3696330819 rank']";
        public const string Track_Artist =
            "p[class='jsx-3696330819 artist']";
        /// <summary>
        /// The title is the text of the link inside the title paragraph.
        /// </summary>
        public const string Track_Title =
            "p[class='jsx-3696330819 title'] > a[class='jsx-3696330819']";
    }
}
