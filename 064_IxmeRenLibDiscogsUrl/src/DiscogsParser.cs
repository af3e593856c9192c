/*
 * Downloads an album web page with HtmlAgilityPack and scrapes its artist, title, cover image and
 * track list into model objects. ParseAlbum loads the page once and builds the album from the h1
 * heading and the image container. It then reads the rows of the track table's first tbody and
 * copies the album's artist and image onto every track. One static HtmlWeb instance serves all
 * calls.
 */
using HtmlAgilityPack;
using IxmeRen.Lib.DiscogsUrl.Models;
using static IxmeRen.Abstractions.Extensions.HtmlParsingExtensions;

namespace IxmeRen.Lib.DiscogsUrl
{
	public static class DiscogsParser
    {
        private static HtmlWeb Web { get; }

        private const string AlbumInfoClass = "title";
        private const string AlbumImageClass = "image_3rzgk bezel_2NSgk";

        private const string TrackListClass = "list";
        private const string TrackTitleClass = "title";
        private const string TrackDurationClass = "duration";

        static DiscogsParser()
        {
            Web = new HtmlWeb();
        }

		public static async Task<DiscogsAlbum> ParseAlbum(string url)
        {
            var document = await Web.LoadFromWebAsync(url);

            var album = GetAlbumInfo(document);
            // ToList fixes the lazily yielded tracks into concrete objects, so the artist and
            // image that FillTracksWithInfo sets afterwards stay on the stored list.
            album.Tracks = GetTracksInfo(document).ToList();
            FillTracksWithInfo(album);

            return album;
        }

        private static DiscogsAlbum GetAlbumInfo(HtmlDocument doc)
        {
            // The heading is split on an en dash, so "Artist – Album" yields the artist at index 0
            // and the album at index 1. A heading with no dash makes index 1 throw, and any parts
            // after the second are ignored.
            var titleNodes = doc.DocumentNode
                .Descendants()
                .First(x => x.Name == "h1" && ClassContains(x, AlbumInfoClass))
                .InnerText
                .Split("–");

            string ArtistName = titleNodes[0].Trim();
            string AlbumName = titleNodes[1].Trim();
            // Takes the src of the first img inside the image container, or an empty string if the
            // src attribute is absent.
            string ImageUrl = doc.DocumentNode
                .SelectSingleNode(ByClassName(AlbumImageClass))
                .Descendants()
                .FirstNodeWithName("img")
                .GetAttributeValue("src", "");

            return new DiscogsAlbum
            {
                Title = AlbumName.Format(),
                Artist = ArtistName.Format(),
                Image = ImageUrl
            };
        }

        private static IEnumerable<DiscogsTrack> GetTracksInfo(HtmlDocument doc)
        {
            // Only rows under the first tbody of the first matching table are read. Descendants
            // also reaches any nested rows.
            var trackNodes = doc.DocumentNode
                .Descendants()
                .First(x => x.Name == "table" && ClassContains(x, TrackListClass))
                .ChildNodes
                .Where(x => x.Name == "tbody")
                .First()
                .Descendants()
                .Where(x => x.Name == "tr")
                .ToList();

            foreach (var track in trackNodes)
            {
                // Every row needs a title node, or First throws. The duration may be missing and
                // then stays null.
                var trackName = track.Descendants().First(x => ClassContains(x, TrackTitleClass)).InnerText;
                var trackDuration = track.Descendants().FirstOrDefault(x => ClassContains(x, TrackDurationClass))?.InnerText;

                yield return new DiscogsTrack
                {
                    Title = trackName.Format(),
                    Duration = trackDuration
                };
            }
        }

        private static void FillTracksWithInfo(DiscogsAlbum album)
        {
            foreach (var track in album.Tracks)
            {
                track.Artist = album.Artist;
                track.Image = album.Image;
            }
        }

        private static bool ClassContains(HtmlNode node, string className)
        {
            // Substring match ignoring case, so a class such as "tracklist" also matches "list". A
            // node without a class attribute gives false.
            return node.Attributes["class"]?.Value.Contains(className, StringComparison.OrdinalIgnoreCase) == true;
        }
    }
}
