/*
 * Loads a page with HtmlAgilityPack, reads the content of its og:title meta tag, HTML-decodes it
 * and drops everything from the last " (" onward.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Trakt
{
    public class TraktParser : IMovieService
    {
        private readonly HtmlWeb _web = new HtmlWeb();

        private static string TitleContainingTagXpath = "/html/head/meta[@property='og:title']";

        public async Task<string> GetMovieTitleByAddress(string address)
        {
            HtmlDocument webPage = await _web.LoadFromWebAsync(address);

            HtmlNode node = webPage.DocumentNode.SelectSingleNode(TitleContainingTagXpath);
            string title = node.Attributes["content"].Value;
            // Decoding runs before trimming so the trim sees literal characters rather than
            // entities.
            return RemoveRedundantSubstring(System.Web.HttpUtility.HtmlDecode(title));
        }

        private string RemoveRedundantSubstring(string title)
        {
            // The last occurrence is used, so "A (B) (C)" becomes "A (B)" and a title without " ("
            // is returned unchanged.
            int redundancyStartIndex = title.LastIndexOf(" (");

            if(redundancyStartIndex == -1)
            {
                return title;
            }

            return title.Substring(0, redundancyStartIndex);
        }
    }
}
