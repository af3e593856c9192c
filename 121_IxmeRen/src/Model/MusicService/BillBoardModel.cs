/*
 * Scrapes Billboard chart pages with HtmlAgilityPack and turns each chart into a playlist of
 * artist and title pairs. GetCategories loads the main charts page once and caches it in document.
 * GetPlaylists and GetPlaylistsByCategory then read the category panels and chart links from that
 * cached page, and GetPlaylistTracks downloads each linked chart page to read its entries. The
 * Util helpers build the XPath expressions and clean the text used throughout.
 */
using HtmlAgilityPack;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    public class BillBoardModel : MusicServiceBase
    {
        #region Members

        /// <summary>
        /// Holds the cached charts page, which only GetCategories sets. The playlist methods read
        /// it and end up in their catch blocks while it is still null.
        /// </summary>
        private HtmlDocument document = null;
        private readonly string _baseUrl = "https://www.billboard.com";
        private readonly HtmlWeb _web = new HtmlWeb();

        #endregion

        #region Constructor

        public BillBoardModel()
        {
            // Cookies are kept, and a desktop browser user agent is sent with every request made
            // through _web.
            _web.UseCookies = true;
            _web.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:72.0) Gecko/20100101 Firefox/72.0";
        }

        #endregion

        #region Util

        private string ByClassName(string className)
        {
            // The class attribute is padded with spaces so that whole tokens match. "foo" matches
            // class="a foo b" but not "foobar". A multi-class argument matches only when those
            // classes appear next to each other in that order.
            return "//*[contains(concat(' ', @class, ' '), ' " + className + " ')]";
        }

        private string ById(string id)
        {
            // Matches any element whose id contains the text, not only an exact id.
            return "//*[contains(@id, '" + id + "')]";
        }

        private string Format(string str)
        {
            // Trims first, then decodes entities, so "  Rock &amp; Roll " becomes "Rock & Roll".
            return System.Net.WebUtility.HtmlDecode(str?.Trim());
        }

        private string GetIdForCategory(string category)
        {
            // Builds the panel id from the category name. For example, "Hip-Hop/R&B" becomes
            // "hip-hop/r&b", then "hip-hoprb", then "hip-hoprbChartPanel".
            StringBuilder sb = new StringBuilder(category.ToLower());
            sb.Replace(" ", string.Empty);
            sb.Replace("/", string.Empty);
            sb.Replace("&", string.Empty);
            sb.Append("ChartPanel");

            return sb.ToString();
        }

        private string GetAttribute(HtmlNode node, string name)
        {
            // Returns the first attribute with that exact name, or null when none exists.
            return node.Attributes.FirstOrDefault(a => a.Name == name)?.Value;
        }

        #endregion

        public async Task<List<string>> GetCategories()
        {
            var link = _baseUrl + "/charts";

            // Only the first call downloads the page; later calls reuse the cached document even
            // if the site has changed since.
            if (document == null)
                document = await _web.LoadFromWebAsync(link);

            var categoriesContainer = document.DocumentNode.SelectSingleNode(ByClassName("chart-panel--main"));

            // Returns null when the main panel is missing, rather than an empty list.
            if (categoriesContainer == null)
                return null;
            
            // Returns every category name in the main panel.
            return categoriesContainer.SelectNodes("." + ByClassName("chart-panel__text")).Select(n => Format(n.InnerText)).ToList();
        }
        
        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var items = new List<IxmeRenPlayList>();
            // The single catch sits around both loops, so the first failure ends the scrape and
            // returns only the playlists built up to that point. Charts with no tracks are kept
            // here.
            try
            {
                var categories = await GetCategories();

                foreach (var category in categories)
                {
                    var id = GetIdForCategory(category);
                    var lists = document.DocumentNode.SelectSingleNode(ById(id)).SelectNodes("." + ByClassName("chart-panel__link"));

                    foreach (var list in lists)
                    {
                        var href = GetAttribute(list, "href");
                        var name = list.SelectSingleNode("." + ByClassName("chart-panel__text")).InnerText.Replace("\n", "");
                        var tracks = await GetPlaylistTracks(href);

                        items.Add(new IxmeRenPlayList(name, "", tracks.Select(p => (IxmeRenSimpleTrack)p).ToList()));
                    }
                }
            }
            catch
            {

            }

            return items;
        }

        public async Task<List<IxmeRenPlayList>> GetPlaylistsByCategory(string category)
        {
            var items = new List<IxmeRenPlayList>();
            try
            {
                // Relies on document already being loaded by GetCategories. If it is not loaded,
                // the exception is swallowed and an empty list is returned. Charts that yield no
                // tracks are skipped.
                var id = GetIdForCategory(category);
                var lists = document.DocumentNode.SelectSingleNode(ById(id)).SelectNodes("." + ByClassName("chart-panel__link"));

                foreach (var list in lists)
                {
                    var href = GetAttribute(list, "href");
                    var name = list.SelectSingleNode("." + ByClassName("chart-panel__text")).InnerText.Replace("\n", "");
                    var tracks = await GetPlaylistTracks(href);
                    if (tracks.Count() == 0)
                        continue;
                    items.Add(new IxmeRenPlayList(name, "", tracks.Select(p => (IxmeRenSimpleTrack)p).ToList()));
                }
            }
            catch
            {

            }

            return items;
        }

        public override async Task<List<object>> GetPlaylistTracks(params object[] parameters)
        {
            // The first parameter is the relative chart href taken from a panel link.
            var link = parameters[0].ToString();
            // Waits 200 ms before each download, so the sequential calls from the playlist loops
            // are spaced at least that far apart.
            await Task.Delay(200);

            // This local document shadows the field, so loading a chart never replaces the cached
            // charts page.
            var document = await _web.LoadFromWebAsync(_baseUrl + link, Encoding.UTF8).ConfigureAwait(false);

            // Tries one page layout first. If it has any entries, they alone are returned, with
            // artist and song in that order and empty id and album.
            var items = document.DocumentNode.SelectNodes(ByClassName("chart-list__element display--flex"));
            var tracks = new List<IxmeRenSimpleTrack>();
            if (items != null)
            {
                foreach (var item in items)
                {
                    var song = item.SelectSingleNode("." + ByClassName("chart-element__information__song text--truncate color--primary"))?.InnerText;
                    var artist = item.SelectSingleNode("." + ByClassName("chart-element__information__artist text--truncate color--secondary"))?.InnerText;
                    tracks.Add(new IxmeRenSimpleTrack("", Format(artist), Format(song), ""));
                }
                return new List<object>(tracks);
            }


            // Falls back to a second layout when the first one matched nothing.
            items = document.DocumentNode.SelectNodes(ByClassName("chart-list-item"));
            tracks = new List<IxmeRenSimpleTrack>();
            if (items != null)
            {
                foreach (var item in items)
                {
                    var song = item.SelectSingleNode("." + ByClassName("chart-list-item__artist"))?.InnerText;
                    var artist = item.SelectSingleNode("." + ByClassName("chart-list-item__title-text"))?.InnerText;

                    //Can not find Artist, discarding this.
                    if (string.IsNullOrEmpty(song))
                        continue;

                    // The text held in song comes from the artist element and is passed in the
                    // artist position, while the title element's text goes in the title position.
                    tracks.Add(new IxmeRenSimpleTrack("", Format(song), Format(artist), ""));
                }
            }

            return new List<object>(tracks);
        }

    }
}
