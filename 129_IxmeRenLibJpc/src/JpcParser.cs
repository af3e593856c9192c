/*
 * Downloads an HTML page and scrapes a playlist from it. SetUrlAsync must succeed first, because
 * it fills the shared htmlDoc that GetPlaylist and GetPlaylistTrack query with XPath. GetPlaylist
 * reads the cover link and the title, then calls GetPlaylistTrack, which pairs each track title
 * with the single artist found on the page.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Jpc
{
    public class JpcParser
    {
        private HtmlDocument htmlDoc;
        private HtmlWeb web;

        public async Task<bool> SetUrlAsync(string url)
        {
            web = new HtmlWeb();
            try
            {
                // On failure, htmlDoc keeps its previous value, which may be null, and false is
                // returned.
                htmlDoc = await web.LoadFromWebAsync(url);
            }
            catch (Exception)
            {
                return false;
            }


            return true;
        }

        public Model.Playlist GetPlaylist()
        {
            // Unlike in GetPlaylistTrack, a missing cover anchor or title div throws here instead
            // of being caught.
            return new Model.Playlist()
            {

                ImageLink = htmlDoc.DocumentNode.SelectSingleNode("//a[@class='main-image mfp-image']").Attributes["href"].Value,
                Name = htmlDoc.DocumentNode.SelectSingleNode("//div[@class='box title']").InnerText.Trim(),
                AllTracks = GetPlaylistTrack()
            };
        }

        public List<Model.Track> GetPlaylistTrack()
        {
            var listTrack = new List<Model.Track>();
            // Any failure, such as SelectNodes finding no match and returning null, is swallowed,
            // so the result holds whatever was added before it and may be empty.
            try
            {
                var trackListHtml = htmlDoc.DocumentNode.SelectNodes("//small[@itemprop='name']");
                var artist = htmlDoc.DocumentNode.SelectSingleNode("//a[@data-masked-href='']").InnerHtml.Replace("&amp;", "&");
                foreach (var trackHtml in trackListHtml)
                {
                    listTrack.Add(new Model.Track()
                    {
                        Title = trackHtml.InnerHtml.Trim(),
                        Artist = artist
                    });
                }
            }
            catch (Exception)
            {
            }


            return listTrack;
        }
    }
}
