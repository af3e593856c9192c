/*
 * Scrapes a Spinitron playlist web page into a Playlist. The page is downloaded once, then the
 * playlist head block supplies the title and image, and each table row marked as a spin item
 * becomes a Track. Row-level XPath constants have no leading slashes, so they are evaluated
 * relative to each row's node.
 */
using IxmeRen.Lib.Spinitron.Model;
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Spinitron.Endpoints
{
    public static class PlaylistEndpoint
    {
        private const string PathToPlaylistHead = "//div[@class = 'head playlist']";
        /// <summary>
        /// The leading // makes this search the whole document even when it is selected from the
        /// head node.
        /// </summary>
        private const string PathToPlaylistTitle = "//h3[@class = 'show-title']";

        private const string PathToTracks = "//table/tbody/tr[contains(@class, 'spin-item')]";

        /// <summary>
        /// These four paths are relative: the first is applied to a row, and each later one to the
        /// node the previous one found.
        /// </summary>
        private const string PathToTrackNode = "td[@class = 'spin-text']";
        private const string PathToTrackInfo = "div[@class = 'spin']";
        private const string PathToTrackTitle = "span[@class = 'song']";
        private const string PathToTrackArtist = "span[@class = 'artist']";

        /// <summary>
        /// Gets a Spinitron playlist from a playlist URL.
        /// </summary>
        /// <param name="url">The playlist URL.</param>
        /// <returns>The playlist.</returns>
        public static async Task<Playlist> GetPlaylistAsync(string url)
        {
            HtmlWeb web = new HtmlWeb();
            HtmlDocument doc = await web.LoadFromWebAsync(url);

            // If the page has no such block, head is null and reading the title below throws.
            HtmlNode head = doc.DocumentNode.SelectSingleNode(PathToPlaylistHead);

            Playlist playlist = new Playlist
            {
                Title = head.SelectSingleNode(PathToPlaylistTitle).InnerText.Trim(),
                ImageLink = GetImageUrl(head),
            };

            List<Track> tracks = new List<Track>();
            // SelectNodes returns null when nothing matches, so the fallback gives an empty track
            // list instead of an exception.
            foreach (HtmlNode node in doc.DocumentNode.SelectNodes(PathToTracks) ?? Enumerable.Empty<HtmlNode>())
            {
                HtmlNode trackNode = node.SelectSingleNode(PathToTrackNode);

                // Some tracks don't have a node, and contain something else
                if (trackNode != null)
                {
                    HtmlNode trackInfo = trackNode.SelectSingleNode(PathToTrackInfo);

                    Track track = new Track
                    {
                        Title = trackInfo.SelectSingleNode(PathToTrackTitle).InnerText.Trim(),
                        Artist = trackInfo.SelectSingleNode(PathToTrackArtist).InnerText.Trim(),
                    };

                    tracks.Add(track);
                }
            }

            playlist.AllTracks = tracks;
            return playlist;
        }

        private static string GetImageUrl(HtmlNode node)
        {
            string imgurl = node.SelectSingleNode("div[@class = 'image']/img").GetAttributeValue("src", string.Empty);
            if (imgurl.StartsWith("/images"))
            {
                imgurl = "https://spinitron.com" + imgurl;
            }

            return imgurl;
        }
    }
}
