/*
 * Downloads a product page and scrapes one album from its HTML. SetUrlAsync must succeed before
 * GetAlbum, because every other method reads the document it stores. GetAlbum reads the cover
 * image and the artist, derives the name from the page title by cutting off the artist prefix, and
 * passes the artist to GetAlbumTrack so each track carries it.
 */
using HtmlAgilityPack;
using IxmeRen.Lib.Target.Model;
using System.Text.RegularExpressions;

namespace IxmeRen.Lib.Target
{
    public class TargetParser
    {
        /// <summary>
        /// On a load error this returns false, and the document from an earlier successful load
        /// stays in place.
        /// </summary>
        public async Task<bool> SetUrlAsync(string url)
        {
            web = new HtmlWeb();
            try
            {
                htmlDoc = await web.LoadFromWebAsync(url);
                return true;
            }
            catch { return false; }
            
        }

        public Album GetAlbum()
        {
            // GetAlbumArtist returns the text after a colon with its leading space, so the first
            // character is dropped; for example, " Foo" becomes "Foo".
            Album album = new Album()
            {
                ImageLink = htmlDoc.DocumentNode.SelectSingleNode("//div[@data-test='product-image']")
                    .SelectSingleNode(".//img").Attributes["src"].Value,
                Artist = GetAlbumArtist() is { Length: > 0 } artistText ? artistText[1..] : ""
            };
            // Skips the artist plus three characters, e.g. "Foo - Bar" with artist "Foo" gives
            // "Bar"; with no artist the whole title is the name.
            album.Name = htmlDoc.DocumentNode.SelectSingleNode("//h1[@data-test='product-title']")
                .InnerText[(album.Artist.Length > 0 ? album.Artist.Length + 3 : 0)..];
            album.AllTracks = GetAlbumTrack(album.Artist);
            return album;
        }

        /// <summary>
        /// Reads the fourth child node deep in the spec section and returns everything after its
        /// first colon, or an empty string if there is no text or no colon.
        /// </summary>
        public string GetAlbumArtist()
        {
            var tracks = htmlDoc.DocumentNode.SelectSingleNode("//div[@data-test='detailsTab']")
                .SelectSingleNode("//div[@id='specAndDescript']").ChildNodes.First().ChildNodes.First().ChildNodes.First().ChildNodes[3];
            if (!String.IsNullOrEmpty(tracks.InnerText))
            {
                int pos = tracks.InnerText.IndexOf(":");
                if (pos >= 0)
                {
                    return tracks.InnerText.Substring(pos + 1);
                }
            }
            return "";
        }

        /// <summary>
        /// Any exception ends parsing quietly and returns the tracks gathered so far.
        /// </summary>
        public List<Track> GetAlbumTrack(string artist)
        {
            List<Track> tracks = new();
            try
            {
                var paragrahps = htmlDoc.DocumentNode.SelectSingleNode("//div[@data-test='detailsTab']")
                    .SelectSingleNode("//div[@id='specAndDescript']").ChildNodes.First().ChildNodes[1].ChildNodes.Last().ChildNodes;
                foreach (var b in paragrahps)
                {
                    if (String.IsNullOrEmpty(b.InnerText) || b.InnerText.Contains("Disc") || b.InnerText.Contains("Side"))
                        continue;
                    //track title parsing
                    string pattern = @"^[\d-]*\s*\.?\)?";

                    string txt = b.InnerText;
                    // For example, "1-2. Song" loses "1-2." here, and the trim then leaves "Song".
                    txt = Regex.Replace(txt, pattern, "");
                    txt = txt.Trim();

                    tracks.Add(new() { Title = txt, Artist = artist });
                }
            }
            catch (Exception)
            {
            }
            return tracks;
        }

        private HtmlDocument htmlDoc;
        private HtmlWeb web;
    }
}
