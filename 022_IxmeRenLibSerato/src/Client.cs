/*
 * Downloads a page and scrapes a playlist from its HTML. GetDataAsync fetches the text over HTTP
 * and loads it with HtmlAgilityPack. It takes the playlist name from the page's scroll container
 * and turns each playlist-track element into an Item added to Tracks. A failed request returns an
 * empty Playlist instead of an error.
 */
using HtmlAgilityPack;
using IxmeRen.Lib.Serato.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Serato
{
    public class Client
    {
        public static async Task<Playlist> GetDataAsync(string path)
        {
            Playlist result = new Playlist();
            string body = string.Empty;

            using (HttpClient client = new HttpClient())
            {
                try
                {
                    Uri url = new Uri(path);
                    HttpResponseMessage response = await client.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        body = await response.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        // A non-success status returns the default Playlist, so callers cannot
                        // tell an error from an empty page.
                        return result;
                    }
                }
                catch (Exception)
                {
                    // Also catches a malformed path, because the Uri constructor sits inside the
                    // try.
                    return result;
                }
            }

            // Parsing is outside the try, so a page missing the expected elements makes First()
            // throw to the caller.
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(body);
            List<HtmlNode> nodes = doc.DocumentNode.Descendants().Where(x => x.HasClass("playlist-track")).ToList();
            string playlistName = doc.DocumentNode.Descendants().Where(x => x.HasClass("scroll-container")).First().ChildNodes.Where(x => x.Name == "div").First().InnerText.Trim();

            result = new Playlist
            {
                Name = playlistName
            };

            foreach (HtmlNode node in nodes)
            {
                string id = node.Attributes.Where(x => x.Name == "id").First().Value;
                IEnumerable<HtmlNode> taginfo = node.Descendants("div");
                // Matches the whole class attribute, so a div with extra classes is skipped.
                List<HtmlNode> playlisttimestamps = taginfo.Where(x => x.Attributes["class"].Value == "playlist-timestamp").ToList();
                result.Tracks.Add(
                    new Item
                    {
                        Id = id,
                        Timestamp = playlisttimestamps.Count > 0 ? playlisttimestamps.First().InnerText.Trim() : "",
                        Tracktime = taginfo.Where(x => x.Attributes["class"].Value == "playlist-tracktime").First().InnerText.Trim(),
                        TrackName = taginfo.Where(x => x.Attributes["class"].Value == "playlist-trackname").First().InnerText.Trim()
                    });
            }

            return result;
        }
    }
}
