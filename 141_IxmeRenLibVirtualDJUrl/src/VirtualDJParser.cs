/*
 * Reads playlists out of HTML pages through HtmlAgilityPack XPath queries. SetUrlAsync must run
 * first, because the other methods read the document it loads. If that page has no playlist
 * listing, GetPlaylists parses it as a single playlist. Otherwise it loads each listed page in
 * turn, replacing the held document and address, and parses each one. GetPlaylist always reads
 * whichever page was loaded last.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Lib.VirtualDJUrl.Model;

namespace IxmeRen.Lib.VirtualDJUrl
{
    public class VirtualDJParser
    {
        /// <summary>
        /// Number of trailing listing nodes that the loop leaves out.
        /// </summary>
        private const int OfficialCharts = 7;

        private HtmlWeb _web;
        /// <summary>
        /// Replaced on each page load and read by GetPlaylist.
        /// </summary>
        private HtmlDocument _htmlDoc;
        private string _url;

        /// <summary>
        /// On any exception this returns false and keeps the previous document and address, though
        /// the web client is already replaced.
        /// </summary>
        public async Task<bool> SetUrlAsync(string url)
        {
            _web = new HtmlWeb();
            try
            {
                _htmlDoc = await _web.LoadFromWebAsync(url);
                _url = url;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public async Task<List<Playlist>> GetPlaylists()
        {
            var playlists = new List<Playlist>();

            // The document stays null until SetUrlAsync succeeds.
            if (_htmlDoc == null)
            {
                throw new HtmlWebException("Error loading site");
            }

            var htmlplaylists = _htmlDoc.DocumentNode.SelectNodes("//div[contains(@class, 'cloudlisting masonry-wrapper')]//div");
            // Keeps the listing page, because _htmlDoc is overwritten inside the loop.
            var basicHtmlDoc = _htmlDoc;
            if(htmlplaylists == null)
            {
                // With no listing found, the loaded page is treated as a single playlist page.
                playlists.Add(GetPlaylist());
            }
            else
            {
                // i is an XPath position counted from 1, not an index into htmlplaylists. For
                // example, 20 matched divs give i from 1 to 12.
                for (int i = 1; i < htmlplaylists.Count - OfficialCharts; i++)
                {
                    var id = basicHtmlDoc.DocumentNode.SelectSingleNode(
                            "//div[contains(@class, 'cloudlisting masonry-wrapper')]//div//div[" + i + "]/span[1]/a")
                        .GetAttributeValue("href", "");
                    
                    // The href is site-relative, so the host is prefixed before loading; the
                    // playlist keeps its own page's address.
                    _url = "https://www.virtualdj.com" + id;
                    _htmlDoc = await _web.LoadFromWebAsync(_url);
                    // Runs after the load because GetPlaylist reads the new document and address.
                    playlists.Add(GetPlaylist());
                }
            }

            return playlists;
        }

        /// <summary>
        /// If the name, description or image node is missing, the InnerText or attribute call on it
        /// throws.
        /// </summary>
        public Playlist GetPlaylist()
        {
            var playlist = new Playlist
            {
                Name = _htmlDoc.DocumentNode.SelectSingleNode(
                    "//article[contains(@class, 'col col-2-3')]//span[@class='cloudlist_name']").InnerText,

                Description = _htmlDoc.DocumentNode.SelectSingleNode(
                    "//article[contains(@class, 'col col-2-3')]//span[@class='cloudlist_text']").InnerText,

                ImageLink = "https://www.virtualdj.com" + _htmlDoc.DocumentNode.SelectSingleNode(
                        "//article[contains(@class, 'col col-1-3')]//span[@class='cloudlist_art']//img")
                    .GetAttributeValue("src", ""),

                Url = _url
            };

            // Its count only bounds the loop, because rows are queried again by position under the
            // cloudlist_list element.
            var nodesSongs = _htmlDoc.DocumentNode.SelectNodes(
                "//article[contains(@class, 'col col-2-1')]//section");
            if (nodesSongs == null)
            {
                throw new NullReferenceException("No parsing songs found");
            }


            // XPath counts sections from 1.
            for (int i = 1; i <= nodesSongs.Count; i++)
            {
                // Sections without a title span add no track.
                if (_htmlDoc.DocumentNode.SelectSingleNode("//*[@id=\"cloudlist_list\"]/article/section[" + i + "]/article[2]/span[2]") != null)
                {
                    playlist.AllTracks.Add(new Track
                    {
                        Title = _htmlDoc.DocumentNode
                            .SelectSingleNode("//*[@id=\"cloudlist_list\"]/article/section[" + i + "]/article[2]/span[2]")
                            .InnerText,
                        Artist = _htmlDoc.DocumentNode
                            .SelectSingleNode("//*[@id=\"cloudlist_list\"]/article/section[" + i +
                                              "]/article[2]/span[1]")
                            .InnerText,
                    });
                }
            }


            return playlist;
        }
    }
}
