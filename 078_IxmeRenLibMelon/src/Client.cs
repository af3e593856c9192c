/*
 * Scrapes a Melon DJ playlist into a Playlist of Track objects. GetPlayList checks the url and
 * passes it to GetMelonPlaylistAsync. That method first reads the title from the page's og:title
 * meta tag through GetPlaylistTitleAsync. It then requests the track list page by page, using the
 * url's plylstSeq query value and the XPath constants below. ConvertNode turns each located node
 * into decoded text.
 */
using System.Net;
using IxmeRen.Lib.Melon.Models;
using HtmlAgilityPack;
using System.Linq;
using System.Web;
using IxmeRen.Abstractions.Exceptions;

namespace IxmeRen.Lib.Melon
{
    public static class Client
    {
        /// <summary>
        /// Returns null rather than a task for a null or empty url, so callers must check before
        /// awaiting; a url not containing the Melon address throws WrongUrlException before any
        /// request is made.
        /// </summary>
        public static Task<Models.Playlist?>? GetPlayList(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;
            if (!url.Contains("https://www.melon.com"))
                throw new WrongUrlException("Given string is not a melon url", url);
            return GetMelonPlaylistAsync(url);
        }

        public static async Task<string> GetPlaylistTitleAsync(string url)
        {
            var web = new HtmlWeb();

            var htmlDoc = await web.LoadFromWebAsync(url);

            var titleMetaTag = htmlDoc.DocumentNode.SelectSingleNode("//meta[@property='og:title']");

            // A page without an og:title tag counts as not being a playlist, which also stops
            // GetMelonPlaylistAsync before any track page is fetched.
            if (titleMetaTag == null)
                throw new WrongUrlException("Url does not contain a playlist",url);

            return WebUtility.HtmlDecode(titleMetaTag.GetAttributeValue("content", null));
        }

        public static async Task<Models.Playlist?> GetMelonPlaylistAsync(string url)
        {
            var result = new Models.Playlist()
            {
                Title = await GetPlaylistTitleAsync(url)
            };

            var web = new HtmlWeb();

            // The start index is 1-based and grows by the page size, so requests go to 1, 51, 101
            // and so on.
            int startIndex = 1;
            while (true)
            {
                // A url without plylstSeq gives null here, which the interpolated request url
                // renders as an empty value.
                var qs = HttpUtility.ParseQueryString(new Uri(url).Query);
                var plylstSeq = qs["plylstSeq"];

                var fullUrl = $"{GetPlaylistTracksUrl}startIndex={startIndex}&pageSize={DefaultNumberOfTracksPerPage}&plylstSeq={plylstSeq}";

                var htmlDoc = await web.LoadFromWebAsync(fullUrl);

                var trackRows = htmlDoc.DocumentNode.SelectNodes(TracksXPath);

                // SelectNodes returns null rather than an empty collection when nothing matches,
                // and this is the loop's only exit.
                if (trackRows == null)
                    break;

                foreach (var trackRow in trackRows)
                {
                    var title = ConvertNode(trackRow.SelectSingleNode(TitleXPath));
                    // Each artist is a separate anchor child; two links with texts A and B give
                    // "A, B".
                    var artist = String.Join(", ",trackRow.SelectSingleNode(ArtistXPath)
                        .ChildNodes
                        .Where(x => x.Name == "a")
                        .Select(ConvertNode));
                    // When the row has no album link, the fallback XPath starts with // and so
                    // searches the whole document rather than the row.
                    var album = ConvertNode(trackRow.SelectSingleNode(AlbumLinkXPath) ?? trackRow.SelectSingleNode(AlbumXPath));
                    // The cover likewise prefers the row's wrap image and falls back to a
                    // document-wide album image lookup.
                    var imageLink = (trackRow.SelectSingleNode(ImageWrapXPath) ?? trackRow.SelectSingleNode(ImageAlbumXPath)).Attributes["src"].Value;

                    result.Tracks.Add(new Track()
                    {
                        Album = album,
                        Artist = artist,
                        ImageLink = imageLink,
                        Title = title
                    });
                }

                startIndex += DefaultNumberOfTracksPerPage;
            }

            return result;
        }

        /// <summary>
        /// Maps a missing node to an empty string, so that field is never null.
        /// </summary>
        private static string ConvertNode(HtmlNode? node)
        {
            if (node != null)
                return HttpUtility.HtmlDecode(node.InnerText);

            return string.Empty;
        }

        /// <summary>
        /// The query parameters are appended directly after the trailing question mark.
        /// </summary>
        private const string GetPlaylistTracksUrl = "https://www.melon.com/dj/playlist/djplaylist_listsong.htm?";
        private const string NumberOfTracksXPath =
            "/html/body/div[1]/div[2]/div/div/div[2]/div/h3/span";
        private const string TracksXPath = "//form/div/table/tbody/tr";
        private const string TitleXPath = ".//td/div/div/div[1]/span/a";
        private const string ArtistXPath = ".//td/div/div/div[2]";
        private const string AlbumLinkXPath = ".//td/div/div/div[1]/a";
        private const string AlbumXPath = "//*[@id='conts']/div[2]/div/div[2]/div[1]/div[1]";
        private const string ImageWrapXPath = ".//div[@class='wrap']/a/img";
        private const string ImageAlbumXPath = "//*[@id='d_album_org']/img";
        /// <summary>
        /// Sent as pageSize and also used as the step for startIndex.
        /// </summary>
        private const int DefaultNumberOfTracksPerPage = 50;
    }
}
