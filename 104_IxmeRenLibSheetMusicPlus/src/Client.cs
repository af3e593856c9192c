/*
 * Scrapes a web page into playlists of tracks. Get loads the page and treats each top-sellers
 * article as a playlist, titled by the heading in its header. Each list item inside that article's
 * section becomes a track. Tracks are read by walking fixed child-element paths, so the result
 * follows the page markup exactly. Any failure along the way makes Get return null instead of a
 * partial list.
 */
using HtmlAgilityPack;
using IxmeRen.Lib.SheetMusicPlus.Model;
using System.Data;

namespace IxmeRen.Lib.SheetMusicPlus
{
    public class Client
    {
        public string Url { get; set; } = "";

        private const string PathToPlaylistHead = "//div[@class = 'head playlist']";
        private const string PathToPlaylistTitle = "//h3[@class = 'show-title']";
        private const string PathToTracks = "//table/tbody/tr[contains(@class, 'spin-item')]";
        private const string PathToTrackNode = "td[@class = 'spin-text']";
        private const string PathToTrackInfo = "div[@class = 'spin']";
        private const string PathToTrackTitle = "span[@class = 'song']";
        private const string PathToTrackArtist = "span[@class = 'artist']";

        /// <summary>
        /// Returns playlists in page order; callers must handle a null result, which stands for any
        /// load or parse failure.
        /// </summary>
        public async Task<List<Playlist>> Get(string url)
        {
            try
            {
                List<Playlist> playlists = new();

                HtmlWeb web = new HtmlWeb();
                HtmlDocument document = await web.LoadFromWebAsync(url);

                HtmlNode htmlNode = document.GetElementbyId("content");
                HtmlNodeCollection topSellers = htmlNode.SelectNodes("//div/article[@class = 'topSellers clum_5']");

                foreach (var item in topSellers)
                {
                    Playlist playlist = new();
                    playlist.AllTracks = new();

                    // Header and h2 are taken as the first such children; if either is missing,
                    // the resulting exception ends the whole call.
                    playlist.Title = item.ChildNodes.FirstOrDefault(x => x.Name == "header")
                        .ChildNodes.FirstOrDefault(x => x.Name == "h2").InnerText.Trim();

                    List<HtmlNode> listOfSreach = new();

                    // Items from every ul under the first div of the first section are flattened
                    // into one list, keeping page order.
                    foreach (var a in item.ChildNodes.FirstOrDefault(x => x.Name == "section")
                        .ChildNodes.FirstOrDefault(x => x.Name == "div")
                        .ChildNodes.Where(x => x.Name == "ul").ToList())
                    {
                        foreach (var b in a.ChildNodes.Where(x => x.Name == "li"))
                        {
                            listOfSreach.Add(b);
                        }
                    }

                    foreach (var currentNode in listOfSreach)
                    {
                        Track track = new();

                        // Walks the article, a div with an attribute valued text-top, a section
                        // and a p whose attribute contains title, then takes the link text.
                        track.Title = currentNode.ChildNodes.FirstOrDefault(x => x.Name == "article")
                            .ChildNodes.FirstOrDefault(x => x.Name == "div" && x.Attributes.Any(y => y.Value == "text-top"))
                            .ChildNodes.FirstOrDefault(x => x.Name == "section").ChildNodes.FirstOrDefault(x => x.Name == "p" && x.Attributes.Any(y => y.Value.Contains("title")))
                            .ChildNodes.FirstOrDefault(x => x.Name == "a").InnerText.Trim();

                        // Takes the artist name shown for the item; stays null if the item shows none.
                        track.Artist = currentNode.SelectSingleNode(".//*[contains(@class, 'artist')]")?.InnerText.Trim();

                        playlist.AllTracks.Add(track);
                    }

                    playlists.Add(playlist);
                }

                return playlists;
               
            }
            catch (Exception)
            {

            }

            // Reached only through the catch, so any playlists already built are discarded.
            return null;
          
        }

    }

}
