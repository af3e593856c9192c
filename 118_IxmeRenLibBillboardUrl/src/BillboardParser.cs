/*
 * Scrapes chart pages with HtmlAgilityPack and turns each result row into albums, artists or
 * YouTube Music tracks. Every method loads its page through the one static HtmlWeb, which keeps
 * cookies and sends a fixed browser user agent. Every method except GetPlaylistTracks stores its
 * page in the shared static document field, replacing the previous page. GetPlaylist reads the
 * heading and cover from its page, then calls GetPlaylistTracks, which loads the same URL again.
 * GetPlaylistTracks hands one search per row to the shared QueueManager and waits for them all.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.BillboardUrl.Models;
using IxmeRen.Lib.YoutubeMusic;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.Shared.Tasks;
using System.Text;
using System.Xml.Linq;

namespace IxmeRen.Lib.BillboardUrl
{
    public static class BillboardParser
    {
        private static HtmlWeb web;
        private static HtmlDocument document;
        /// <summary>
        /// Created once by the static constructor; every GetPlaylistTracks call enqueues its
        /// searches on this same instance.
        /// </summary>
        private static readonly QueueManager _manager;
        static BillboardParser()
        {
            _manager = new QueueManager(75);
            web = new HtmlWeb();
            // Cookies persist on this HtmlWeb instance, so they carry over between the loads made
            // by different methods.
            web.UseCookies = true;
            web.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:72.0) Gecko/20100101 Firefox/72.0";
        }
        public static async Task<BillboardPlaylist> GetPlaylist(string url)
        {
            document = await web.LoadFromWebAsync(url).ConfigureAwait(false);
            // Takes the child at index 1 of the first node matched by the class; when nothing
            // matches, falls back to the longer class list.
            HtmlNode image = document.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName("lrv-a-crop-1x1"))?.ChildNodes[1];
            if(image == null)
            {
                image = document.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName("lrv-a-crop-1x1 u-width-107 u-width-120@mobile-max"))?.ChildNodes[1];

            }
            string imageLink = image.GetAttribute("data-lazy-src");

            // Several nodes may match the id; only the first h1 among them supplies the title.
            string name = document.DocumentNode.SelectNodes(HtmlParsingExtensions.ById("section-heading")).Where(x => x.Name == "h1").FirstOrDefault().InnerText;
            // This fetches the URL a second time rather than reusing the page loaded above.
            List<YoutubeTrack> tracks = await GetPlaylistTracks(url).ConfigureAwait(false);
            return new BillboardPlaylist
            {
                Title = name.Format(),
                Id = url,
                AllTracks = tracks,
                ImageLink = imageLink.Format()
            };
        }

        public static async Task<List<BillboardAlbum>> GetAlbum(string url)
        {             
            List<BillboardAlbum> rez = new();
            document = await web.LoadFromWebAsync(url).ConfigureAwait(false);

            // One matched node per chart row; SelectNodes gives null rather than an empty set when
            // no row matches, hence the check below.
            var tracks = document.DocumentNode.SelectNodes(HtmlParsingExtensions.ByClassName("o-chart-results-list-row-container"));
            if (tracks != null)
            {
                foreach (var track in tracks)
                {
                    string songName = track.SelectSingleNode("." + HtmlParsingExtensions.ById("title-of-a-story"))?.InnerText;
                    // The artist is the second sibling after the title node; a missing title or
                    // sibling leaves it null.
                    string artist = track.SelectSingleNode("." + HtmlParsingExtensions.ById("title-of-a-story"))?.NextSibling?.NextSibling?.InnerText;
                    // Reads data-lazy-src from the row's first img, defaulting to an empty string
                    // when that attribute is absent.
                    string image = track.Descendants().Where(x => x.Name == "img").FirstOrDefault().GetAttributeValue("data-lazy-src","");
                    rez.Add(new BillboardAlbum(songName.Format(),artist.Format(),image));
                }
            }
            return rez;
        }

        public static async Task<List<BillboardArtist>> GetArtist(string url)
        {
            document = await web.LoadFromWebAsync(url).ConfigureAwait(false);
            List<BillboardArtist> rez = new();
            var tracks = document.DocumentNode.SelectNodes(HtmlParsingExtensions.ByClassName("o-chart-results-list-row-container"));
            if (tracks != null)
            {
                foreach (var track in tracks)
                {
                    string artist = track.SelectSingleNode("." + HtmlParsingExtensions.ById("title-of-a-story"))?.InnerText;
                    string image = track.Descendants().Where(x => x.Name == "img").FirstOrDefault().GetAttributeValue("data-lazy-src", "");
                    rez.Add(new BillboardArtist(artist.Format(), image));
                }
            }
            return rez;
        }

        public static async Task<List<YoutubeTrack>> GetPlaylistTracks(string url)
        {
           // The page goes into a local variable, not the shared document field.
           var charts= await web.LoadFromWebAsync(url,Encoding.UTF8).ConfigureAwait(false);

           var tracks = charts.DocumentNode.SelectNodes(HtmlParsingExtensions.ByClassName("o-chart-results-list-row-container"));
            // A single client serves every search started by this call.
            var client = new Client();
            var infoTasks = new List<Task<YoutubeTrack>>();
            if (tracks == null)
            {
                return new List<YoutubeTrack>();
            }
            foreach(var track in tracks)
            {
                // songName and artist are declared inside the loop, so each queued lambda captures
                // this row's own values.
                string songName = track.SelectSingleNode("."+HtmlParsingExtensions.ById("title-of-a-story"))?.InnerText;
                string artist = track.SelectSingleNode("."+HtmlParsingExtensions.ById("title-of-a-story"))?.NextSibling?.NextSibling?.InnerText;
                infoTasks.Add(_manager.Enqueue(() => SearchRow(client, songName.Format(), artist.Format())));
            }
            // Once all tasks finish, reading Result below cannot block.
            await Task.WhenAll(infoTasks);
            // The output keeps chart order, one entry per row.
            return infoTasks.Select(x => x.Result).ToList();
        }

        /// <summary>
        /// The row's first YouTube Music hit; a search that finds nothing or fails (the service can't be
        /// reached) keeps the row's own title and artist.
        /// </summary>
        private static async Task<YoutubeTrack> SearchRow(Client client, string songName, string artist)
        {
            try
            {
                // The query is artist then title, e.g. artist "A" and song "B" search "A B"; a
                // null result or an empty list falls through to the fallback.
                var found = (await client.Tracks.SearchTracksAnonymousAsync($"{artist} {songName}").ConfigureAwait(false))?.FirstOrDefault();
                if (found != null)
                {
                    return found;
                }
            }
            catch (Exception)
            {
            }

            return new YoutubeTrack { Title = songName, Artist = artist };
        }

        /// <summary>
        /// Does the same two-step cover lookup as GetPlaylist, without reading the heading or the
        /// tracks.
        /// </summary>
        public static async Task<string> GetImage(string link)
        {
            document = await web.LoadFromWebAsync(link).ConfigureAwait(false);
            HtmlNode image = document.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName("lrv-a-crop-1x1"))?.ChildNodes[1];
            if (image == null)
            {
                image = document.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName("lrv-a-crop-1x1 u-width-107 u-width-120@mobile-max"))?.ChildNodes[1];

            }

            return image.GetAttribute("data-lazy-src");
        }



    }
}
