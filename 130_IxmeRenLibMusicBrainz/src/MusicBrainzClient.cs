/*
 * Fetches a MusicBrainz release page, parses it with AngleSharp and maps it to a Playlist with its
 * tracks. LoadPlaylist validates the URL, stores the parsed page in _document, then reads release
 * fields and track rows through selector helpers that default to that page. Each track then
 * inherits the release title and cover link, and takes the release artist when its own is empty.
 */
using System.Net.Http;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using IxmeRen.Lib.MusicBrainz.Helpers;
using IxmeRen.Lib.MusicBrainz.Models;

namespace IxmeRen.Lib.MusicBrainz
{
    public class MusicBrainzClient
    {
        /// <summary>
        /// Page that the helpers query when no node is given; LoadPlaylist must set it before any
        /// parse method runs.
        /// </summary>
        private IHtmlDocument _document;

        private async Task<IHtmlDocument> GetDocument(string url)
        {
            var httpClient = new HttpClient();
            var content = await httpClient.GetAsync(url.ValidateUrl());
            var stream = await content.Content.ReadAsStreamAsync();

            var context = BrowsingContext.New(Configuration.Default);
            var parser = context.GetService<IHtmlParser>();
            var document = await parser.ParseDocumentAsync(stream);
            return document;
        }

        public async Task<Playlist> LoadPlaylist(string url)
        {
            new UrlValidator().Validate(url);
            _document = await GetDocument(url);
            var playlist = ParsePlaylist();
            // ToList runs the lazy row parsing now, while _document holds this page, and lets the
            // loop below change the same Track objects that are returned.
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
            var rows = GetNodes(Constants.Selectors.Track_All);

            if (rows is null)
                yield break;

            // Starts at index 1, so the first matched row never becomes a track.
            for (var i = 1; i < rows.Length; ++i)
            {
                var row = rows[i];

                var track = new Track
                {
                    Id = GetContent(Constants.Selectors.Track_Id, row),
                    Title = GetContent(new List<string>() { Constants.Selectors.Track_Title, Constants.Selectors.Track_TitleV2, Constants.Selectors.Track_TitleV3 }, row),
                    Duration = GetContent(Constants.Selectors.Track_Duration, row)
                };

                // The third cell becomes the artist only when it has no class attribute; otherwise
                // Artist stays empty and LoadPlaylist fills in the release artist.
                var columns = GetNodes(Constants.Selectors.Track_Columns, row);
                if (columns is not null
                    && !columns[2].ClassList.Contains("rating c")
                    && columns[2].ClassName is null)
                    track.Artist = columns[2].TextContent.Trim();

                yield return track;
            }
        }

        private Playlist ParsePlaylist()
        {
            var playlist = new Playlist
            {
                Title = GetContent(Constants.Selectors.Playlist_Title),
                Artist = GetContent(Constants.Selectors.Playlist_Artist),
                ImageLink = "https:" + GetContent(Constants.Selectors.Playlist_AvatarLink, null, "src"),
            };
            playlist.Album = playlist.Title;
            var descriptionNodes = GetNodes(Constants.Selectors.Playlist_Description);
            if (descriptionNodes is not null)
            {
                // Joins the text of each matched sidebar block with newlines; no matches gives an
                // empty string.
                playlist.Description = string.Join(
                    "\n", 
                    descriptionNodes.Select(x => x.TextContent)
                    .ToList()
                );
            }
            return playlist;
        }

        /// <summary>
        /// Returns the trimmed text, or the named attribute when one is given, of the first match
        /// under node or else the whole page; no match or a missing attribute gives an empty
        /// string.
        /// </summary>
        private string GetContent(string selector, IParentNode node = null, string attribute = null)
        {
            node ??= _document;
            var element = node.QuerySelector(selector);

            if (element is null)
                return string.Empty;

            return (attribute is null ? element?.TextContent ?? "" : (element?.GetAttribute(attribute) ?? "")).Trim();
        }

        /// <summary>
        /// Tries the selectors in order and reads the first that matches, so for titles Track_Title
        /// wins over V2 and V3.
        /// </summary>
        private string GetContent(List<string> selectors, IParentNode node = null, string attribute = null)
        {
            node ??= _document;
            IElement element = default;
            foreach (var selector in selectors)
            {
                element = node.QuerySelector(selector);
                if (element is not null)
                    break;
            }

            if (element is null)
                return string.Empty;

            return (attribute is null ? element?.TextContent ?? "" : (element?.GetAttribute(attribute) ?? "")).Trim();
        }

        /// <summary>
        /// Returns every match under node or else the whole page, in document order.
        /// </summary>
        private IHtmlCollection<IElement> GetNodes(string selector, IParentNode node = null)
        {
            node ??= _document;
            return node.QuerySelectorAll(selector);
        }
    }
}
