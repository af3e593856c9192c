/*
 * Downloads an HTML chart page, parses it with AngleSharp and turns each chart row matched by the
 * TikTokSelectors CSS selectors into a Track inside a Playlist. LoadTikTokWeekly stores the parsed
 * page in _document. GetNodes and GetContent search that document when no node is passed, so
 * LoadTikTokWeekly must run before them. ParseTracks is lazy, so it reads whatever _document holds
 * when it is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using IxmeRen.Lib.Charts.Constants;
using IxmeRen.Lib.Charts.Models;

namespace IxmeRen.Lib.Charts
{
    public class ChartsClient
    {
        /// <summary>
        /// Shared parse state, replaced on every load; concurrent loads on one instance would
        /// overwrite each other's document.
        /// </summary>
        private IHtmlDocument _document;

        public async Task<Playlist> LoadTikTokWeekly(string url)
        {
            _document = await GetDocument(url);

            var playlist = new Playlist()
            {
                Title = "TikTokWeekly",
            };
            // ToList makes the Track objects fixed, so the loop below edits the same instances
            // that are returned; a lazy sequence would rebuild fresh, unedited tracks on each
            // enumeration.
            playlist.AllTracks = ParseTracks().ToList();
            foreach (var track in playlist.AllTracks)
            {
                track.Album = playlist.Title;
                track.ImageLink = playlist.ImageLink;

                if (string.IsNullOrEmpty(track.Artist))
                {
                    track.Artist = playlist.Artist;
                }
            }

            return playlist;
        }

        private IEnumerable<Track> ParseTracks()
        {
            // QuerySelectorAll gives an empty collection when nothing matches, so a page without
            // chart rows yields no tracks.
            var trackRows = GetNodes(TikTokSelectors.Track_All);
            if (trackRows is null)
            {
                yield break;
            }
            for (var i = 0; i < trackRows.Length; i++)
            {
                var trackRow = trackRows[i];

                // Each field is searched only inside its own row, so values never mix between
                // rows; a missing element gives an empty string.
                var track = new Track()
                {
                    Id = GetContent(TikTokSelectors.Track_Id, trackRow),
                    Title = GetContent(TikTokSelectors.Track_Title, trackRow),
                    Artist = GetContent(TikTokSelectors.Track_Artist, trackRow),
                };

                yield return track;
            }
        }

        private async Task<IHtmlDocument> GetDocument(string url)
        {
            var httpClient = new HttpClient();
            var srcStream = await httpClient.GetAsync(url).ConfigureAwait(false);
            var srcString = await srcStream.Content.ReadAsStreamAsync();
            var config = Configuration.Default.WithDefaultLoader();
            var context  = BrowsingContext.New(config);
            var parser = context.GetService<IHtmlParser>();
            var doc =await parser.ParseDocumentAsync(srcString);

            return doc;
        }

        private IHtmlCollection<IElement> GetNodes(string selector, IParentNode? node = null)
        {
            // With no node, the whole document is searched.
            node ??= _document;

            var nodes = node.QuerySelectorAll(selector);

            return nodes;
        }

        private string GetContent(string selector, IParentNode? node = null, string? attribute = null)
        {
            node ??= _document;

            var element = node.QuerySelector(selector);
            if(element is null)
            {
                return string.Empty;
            }
            // Without an attribute name this takes the text of the element and all its
            // descendants; otherwise it takes the attribute value, or "" if the element lacks it.
            var result = attribute is null ? element?.TextContent ?? "" : element?.GetAttribute(attribute) ?? "";

            return result?.Trim();
        }
    }
}
