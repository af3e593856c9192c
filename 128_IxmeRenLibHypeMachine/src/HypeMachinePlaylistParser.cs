/*
 * Parses a Hype Machine page into songs: PreParse finds the track blocks by class, then each
 * block's artist and track link are read and the track's own page is downloaded to extract its
 * cover URL. WebClient must be set before Parce runs, because every block triggers a download. The
 * constructor writes the static block class name, so that value applies to every parser.
 */
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace IxmeRen.Lib.HypeMachine
{
    /// <summary>
    /// Парсер Hype Machine
    /// </summary>
    public class HypeMachinePlaylistParser : PlaylistParser
    {
        public HypeMachinePlaylistParser()
        {
            DivSongClassName = "haarp-section-track";
        }

        /// <summary>
        /// Загрузить документ по Url
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private HtmlDocument GetDoc(string url)
        {
            var doc = new HtmlDocument();
            // The url is a site-relative href, so the host is prepended. A download failure
            // propagates out of Parce.
            var html = WebClient.DownloadString("https://hypem.com" + url);

            doc.LoadHtml(html);

            return doc;
        }

        /// <summary>
        /// Получить обложку трека
        /// </summary>
        /// <param name="htmlDoc"></param>
        /// <returns></returns>
        private string ParceTrackImage(HtmlDocument htmlDoc)
        {
            if (htmlDoc == null)
                return null;

            // Only the first "section-player" element is considered.
            var elBlock = GetElementsWithClass(htmlDoc, "section-player").FirstOrDefault();
            if (elBlock == null)
                return null;

            // The image is read from the style of the second child node, which must be an anchor.
            // For example, "background:url(X) no-repeat" splits into two tokens, and the first,
            // stripped of its wrapper, gives X.
            if (elBlock.ChildNodes.Count > 2)
                if (elBlock.ChildNodes[1].Name == "a")
                {
                    var el = elBlock.ChildNodes[1];
                    var elStyle = el.Attributes["style"]?.Value;
                    if (elStyle != null)
                    {
                        var styleProps = elStyle.Split(' ');
                        if (styleProps.Length > 1)
                        {
                            var urlImg = styleProps[0].Replace("background:url(", "").Replace(")", "");
                            return urlImg;
                        }
                    }
                }
            return null;
        }

        /// <summary>
        /// Распарсить длительность трека
        /// </summary>
        /// <param name="htmlDoc"></param>
        /// <returns></returns>
        private double ParceTrackDuration(HtmlDocument htmlDoc)
        {
            if (htmlDoc == null)
                return 0;

            // A time like "3:25" is summed from the last part backwards with multipliers 1, 60,
            // 3600, giving 25 + 3*60 = 205 seconds. A part that fails to parse stops the loop and
            // keeps the sum so far.
            var timeString = htmlDoc.GetElementbyId("player-time-total").InnerText.Split(':');
            var res = 0;
            var mnoj = 1;

            try
            {
                for (var i = timeString.Length - 1; i >= 0; i--)
                {
                    res = res + int.Parse(timeString[i]) * mnoj;
                    mnoj = mnoj * 60;
                }
            }
            catch
            {
            }

            return res;
        }

        public override List<SongRecordSimple> Parce(string html)
        {
            var result = new List<SongRecordSimple>();

            var items = PreParse(html);
            foreach (var el in items)
            {
                var elArtist = el.GetElementsWithClass("artist").FirstOrDefault();
                var elTrack = el.GetElementsWithClass("track", "a").FirstOrDefault();
                var trackUrl = elTrack?.Attributes["href"].Value;
                var htmlDoc = GetDoc(trackUrl);

                var trackImage = ParceTrackImage(htmlDoc);

                // Blocks lacking an artist or a track link are dropped, and duration is left at
                // zero.
                if (elArtist != null && elTrack != null)
                {
                    var song = new SongRecordSimple
                    {
                        Group = elArtist.InnerText.Trim(),
                        Name = elTrack.InnerText.Trim(),
                        Image = trackImage,
                        Duration = 0
                    };

                    result.Add(song);
                }
            }

            return result;
        }
    }
}
