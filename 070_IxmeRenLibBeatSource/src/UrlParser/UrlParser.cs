/*
 * Signs in to BeatSource and scrapes a playlist, page by page, into a Playlist model. LoginAsync
 * posts the credentials as camel-cased JSON and keeps the returned access token. GetPageAsync
 * sends that token as a Bearer header, so login has to happen first. ParseAsync fetches a page,
 * parses it with AngleSharp and adds one Track per track row to the shared AllTracks list. It then
 * recurses while the pagination block ends in an SVG element. The column helpers read fixed
 * CSS-class selectors and strip a leading inline style element, so its CSS text stays out of
 * TextContent.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using AngleSharp.Svg.Dom;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.BeatSource.ClientBase;
using IxmeRen.Lib.BeatSource.Model;
using IxmeRen.Lib.BeatSource.Responses;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.BeatSource.UrlParser
{
    public class UrlParser
    {
        static public string Urls { get; set; }
        /// <summary>
        /// Null until LoginAsync has run.
        /// </summary>
        public string Token { get; set; }

        public async Task LoginAsync(string username, string password)
        {
            var request = new LoginRequest()
            {
                Data = new LoginData()
                {
                    Password = password,
                    Username = username
                }
            };
            // Camel-casing produces {"data":{"username":...,"password":...}} from the
            // LoginRequest/LoginData pair.
            var content = JsonConvert.SerializeObject(request, new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
            });

            var loginHeaders = new Dictionary<string, string>()
            {
                {"Content-Type","application/json"}
            };

            var loginUrl = new Uri("/api/auth/login/", UriKind.Relative);
            var loginResponse = await Request.ApiAction<LoginResponse>(loginUrl, Method.Post, content, loginHeaders);
            // Stored token is sent as a Bearer header on every later page request, so LoginAsync
            // must run before ParseAsync. A failed login comes back as null.
            Token = (loginResponse ?? throw new AuthorizationException("BeatSource gave no sign-in token.")).access_token;
        }

        /// <summary>
        /// Fetches one page as a raw string with a GET through Request.HtmlAction, carrying the
        /// token from LoginAsync; the paging parameters are passed along unchanged.
        /// </summary>
        private async Task<string> GetPageAsync(string url, Dictionary<string, string> parameters)
        {
            var headers = new Dictionary<string, string>()
                {
                    { "Authorization",$"Bearer {Token}"}
                };

            var content = await Request.HtmlAction(new Uri(url), Method.Get, parameters, headers);
            return content;
        }

        /// <summary>
        /// Adds the tracks of page pageIndex and of each following page to playlist.AllTracks, then
        /// returns the same playlist instance it was given.
        /// </summary>
        public async Task<Playlist> ParseAsync(string url, Playlist playlist, int pageIndex = 1)
        {
            var config = Configuration.Default;
            var context = BrowsingContext.New(config);

            // Requests 100 rows per page; pageIndex starts at 1 and rises by one on each recursive
            // call.
            var parametersPage = new Dictionary<string, string>()
            {
                {"per_page", "100" },
                {"page",pageIndex.ToString() }
            };
            var html = await GetPageAsync(url, parametersPage);

            // The document is built from the already fetched string, so the default configuration
            // needs no loader.
            var document = await context.OpenAsync(req => req.Content(html));

            // Created only when absent, so every recursive call appends to the same list instead
            // of replacing earlier pages.
            if(playlist.AllTracks == null)
            {
                playlist.AllTracks = new List<Track>();
            }

            FillTracksInPlaylist(playlist.AllTracks, document);

            // A page without this pagination block yields null here, which fails the SVG type test
            // and ends the recursion.
            var paginationElement = document.QuerySelector("div.pagination div.css-mcph38")?.LastChild;
            if (paginationElement is ISvgElement)
            {
                pageIndex++;
                // This page's tracks are already added, so pages land in order 1, 2, 3. The deeper
                // call runs before the info check below, so the last page fetched fills the
                // playlist details, and outer calls then find them set and skip.
                await ParseAsync(url, playlist, pageIndex);
            }

            // Runs only while the image link and title are both empty, so the details are read
            // once per playlist.
            if (string.IsNullOrEmpty(playlist.ImageLink) && string.IsNullOrEmpty(playlist.Title) && string.IsNullOrEmpty(playlist.Title))
            {
                FillPlaylistInfo(playlist, document);
            }


            return playlist;
        }

        private void FillPlaylistInfo(Playlist playlist, IDocument document)
        {
            var imageElement = document.QuerySelector($"div.css-1h53gxl.elf65an1 img");
            playlist.ImageLink = imageElement.GetAttribute("src");

            var descriptionElement = document.QuerySelector($"div.css-1mz8x1z").NextSibling;
            // Keeps the text after the first colon, so "Description: Deep cuts" becomes " Deep
            // cuts" with its leading space. With no colon, IndexOf gives -1, adding 1 gives 0, and
            // the whole text is kept.
            playlist.Description = descriptionElement.TextContent.Substring(descriptionElement.TextContent.IndexOf(':') + 1);

            var titleElement = document.QuerySelector($"div.css-19woq2u.elf65an1 h1");
            playlist.Title = titleElement.TextContent;
        }

        private List<Track> FillTracksInPlaylist(List<Track> tracks, IDocument document)
        {
            // Each track row becomes one Track appended to the caller's list in page order; the
            // list is changed in place and also returned.
            foreach (var item in document.QuerySelectorAll($"div.track-item"))
            {
                var imageLink = item.QuerySelector($"div.bsrctrack a img").GetAttribute("src");
                var title = ParseTitle(item);
                var artist = ParseArtist(item);
                var duration = ParseDuration(item);
                var bpm = ParseBPM(item);
                var key = ParseKey(item);
                var genre = ParseGenre(item);
                var label = ParseLabel(item);
                var releaseDate = ParseReleaseDate(item);

                var track = new Track()
                {
                    ImageLink = imageLink,
                    Title = title,
                    Artist = artist,
                    Duration = duration,
                    BPM = bpm,
                    Key = key,
                    Label = label,
                    Genre = genre,
                    ReleaseDate = releaseDate
                };

                tracks.Add(track);
            }
            return tracks;
        }

        private string ParseReleaseDate(IElement element)
        {
            return element.QuerySelector($"div.trackCol4 div.css-qwuphd").TextContent;
        }

        private string ParseLabel(IElement element)
        {
            return element.QuerySelector($"div.trackCol4 a").TextContent;
        }

        private string ParseGenre(IElement element)
        {
            return element.QuerySelector($"div.trackCol3 a").TextContent;
        }

        private string ParseKey(IElement element)
        {
            var keyBpmElement = element.QuerySelector($"div.trackCol2");
            // The key is the second element child once a leading style element is removed; with
            // fewer than two children the key is an empty string.
            if (keyBpmElement.ChildElementCount > 1)
            {
                GetRidOfCssClass(keyBpmElement);
                return keyBpmElement.Children[1].TextContent;
            }
            return "";            
        }

        private string ParseBPM(IElement element)
        {
            var keyBpmElement = element.QuerySelector($"div.trackCol2");
            // The BPM is the first element child once a leading style element is removed; with no
            // children it is an empty string.
            if (keyBpmElement.ChildElementCount > 0)
            {
                GetRidOfCssClass(keyBpmElement);
                return keyBpmElement.Children[0].TextContent;
            }
            return "";
            
        }

        private string ParseTitle(IElement element)
        {
            var titleElement = element.QuerySelector("div.trackCol1 a.trackTitle p span");
            GetRidOfCssClass(titleElement);

            // After style removal the first child holds the mix name. "Original Mix" is blanked so
            // the bare title remains. Any other name gets a leading space, so "Track" plus
            // "Extended Mix" reads "Track Extended Mix".
            if(titleElement.ChildElementCount > 0)
            {
                    if(titleElement.Children[0].TextContent == "Original Mix")
                    {
                        titleElement.Children[0].TextContent = "";
                    }
                    else
                    {
                        titleElement.Children[0].TextContent = " " + titleElement.Children[0].TextContent;
                    }               
            }

            return RemoveAdditionalFeat(titleElement.TextContent);
        }

        /// <summary>
        /// Cuts the text at the last "feat" unless it directly follows '(', then repeats on the
        /// shorter text. For example, "Song (feat A) feat B" becomes "Song (feat A) " and stops at
        /// "(feat".
        /// </summary>
        private string RemoveAdditionalFeat(string text)
        {
            if (text.Contains("feat"))
            {
                var featIndex = text.LastIndexOf("feat");
                if(text[featIndex-1] == '(')
                {
                    return text;
                }
                return RemoveAdditionalFeat(text.Remove(featIndex, text.Length-featIndex));
            }
            return text;
        }

        private string ParseArtist(IElement element)
        {
            var artistElement = element.QuerySelector("div.trackCol1 div.css-14dyrqp p.css-1uqclvt");
            // Strips a leading style element from every child so the combined text holds no CSS.
            foreach(var child in artistElement.Children)
            {
                GetRidOfCssClass(child);
            }

            return artistElement.TextContent;
        }

        private string ParseDuration(IElement element)
        {
            return element.QuerySelector($"div.trackCol3 span.css-1kxgpjl").TextContent;
        }

        /// <summary>
        /// Removes the first child only when it is a style element, since TextContent would
        /// otherwise include its CSS; other children are left untouched.
        /// </summary>
        private void GetRidOfCssClass(IElement element)
        {
            if (element.ChildElementCount > 0)
            {
                var styleElement = element.Children[0];
                if (styleElement is IHtmlStyleElement)
                {
                    element.RemoveChild(styleElement);
                }
            }
        }
    }
}
