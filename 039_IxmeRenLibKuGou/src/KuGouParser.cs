using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Lib.KuGou.Model;

namespace IxmeRen.Lib.KuGou {

    /// <summary>
    /// Loads a playlist page and reads its title and track rows.
    /// </summary>
    public class KuGouParser {
        private HtmlDocument? _htmlDoc;
        private HtmlWeb? _web;

        public Task<Playlist> SetUrlAsync(string url) {
            return GetPlaylist(url);
        }

        private async Task<Playlist> GetPlaylist(string url) {
            _web = new HtmlWeb();
            _htmlDoc = await _web.LoadFromWebAsync(url);
            // Throws if the title div is absent, since InnerText is read with no null check.
            return new Playlist() { Name = _htmlDoc.DocumentNode.SelectSingleNode("//div[@class='pc_temp_title']").InnerText.Trim(), AllTracks = GetPlaylistTrack() };
        }

        private List<Track> GetPlaylistTrack() {
            var tracks = new List<Track>();
            // Any failure while reading rows is swallowed, so a partly read page returns the
            // tracks gathered so far, or an empty list.
            try {
                var songListContainer = _htmlDoc.DocumentNode.SelectSingleNode("//div[contains(@class, 'pc_temp_songlist')]");
                if (songListContainer != null) {
                    // The XPath starts with "//", so it searches the whole document rather than
                    // only the container.
                    var rawTracks = songListContainer.SelectNodes("//ul//li[@class=' ']");
                    foreach (var rawTrack in rawTracks) {
                        // The title attribute is split on every '-': "A-B" gives Artist "A", Title
                        // "B"; a name with no '-' throws and ends the loop.
                        var trackTitle = rawTrack.Attributes["title"].Value.Split(new char[] { '-' });
                        var track = new Track() {
                            Title = trackTitle[1],
                            Duration = rawTrack.SelectSingleNode(".//span[@class='pc_temp_tips_r']//span[@class='pc_temp_time']").InnerText.Trim(),
                            Artist = trackTitle[0]
                        };
                        tracks.Add(track);
                    }
                }
            } catch (Exception) {
            }

            return tracks;
        }
    }
}
