using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace IxmeRen.Lib.HypeMachine
{
    /// <summary>
    /// Each site subclass sets DivSongClassName and implements Parce; callers assign WebClient
    /// before parsing.
    /// </summary>
    public abstract class PlaylistParser
    {
        /// <summary>
        /// Ответ при запросе данных песен
        /// </summary>
        /// <param name="html">html код страницы с песнями</param>
        /// <returns>список песен</returns>
        public abstract List<SongRecordSimple> Parce(string html);

        /// <summary>
        /// Класс блока с песней в DOM
        /// </summary>
        public static string DivSongClassName { get; set; }

        /// <summary>
        /// Обвертка для WebClient
        /// </summary>
        public WebClient WebClient { get; set; }

        /// <summary>
        /// Предварительный разбор страницы для получения списка блоков песен
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        protected static IEnumerable<HtmlNode> PreParse(string html)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            // The result is evaluated lazily, so a DivSongClassName changed before enumeration
            // takes effect.
            return GetElementsWithClass(doc, DivSongClassName);
        }

        /// <summary>
        /// Возвращает список блоков песен из DOM
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        protected static IEnumerable<HtmlNode> GetElementsWithClass(HtmlDocument doc, string className)
        {
            // A new compiled regex is built on every call.
            var regex = new Regex("\\b" + Regex.Escape(className) + "\\b", RegexOptions.Compiled);
            return doc.DocumentNode.Descendants()
                .Where(n => n.NodeType == HtmlNodeType.Element)
                .Where(e => regex.IsMatch(e.GetAttributeValue("class", "")));
        }
    }
}
