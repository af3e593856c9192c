using System;
using System.Collections.Generic;
using System.Linq;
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
            // A row without a hyphen or a time still gives its track, and a page without rows none;
            // any other failure while reading rows is swallowed.
            try {
                var songListContainer = _htmlDoc.DocumentNode.SelectSingleNode("//div[contains(@class, 'pc_temp_songlist')]");
                if (songListContainer != null) {
                    // The XPath starts with "//", so it searches the whole document rather than
                    // only the container.
                    var rawTracks = songListContainer.SelectNodes("//ul//li[@class=' ']");
                    foreach (var rawTrack in rawTracks ?? Enumerable.Empty<HtmlNode>()) {
                        // The title attribute is split on its first '-': "A - B-C" gives Artist "A",
                        // Title "B-C"; a name with no '-' is the title alone.
                        var trackTitle = rawTrack.Attributes["title"].Value.Split(new char[] { '-' }, 2);
                        var track = new Track() {
                            Title = trackTitle[^1].Trim(),
                            Duration = rawTrack.SelectSingleNode(".//span[@class='pc_temp_tips_r']//span[@class='pc_temp_time']")?.InnerText.Trim(),
                            Artist = trackTitle.Length > 1 ? trackTitle[0].Trim() : null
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
