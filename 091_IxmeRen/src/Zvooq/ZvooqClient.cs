/*
 * Wraps a music service's web API for logging in, listing, creating, editing and deleting
 * playlists, searching tracks and building an export list. LoginToZvooq stores the returned token
 * in _auth, which the AuthToken setter can also assign. Every other request sends that token in
 * the X-AUTH-TOKEN header, so one of the two must run first. Each method builds its own
 * HttpClient, sends its request and copies the JSON reply field by field from JObject values into
 * result types. Higher-level methods reuse lower ones: imports search each name and then add the
 * top hit, exports join a playlist's tracks to its artists, and track removal reads the current
 * playlists before it posts the filtered track list.
 */
using ImportPlaylist = IxmeRen.Lib.Zvooq.ImportPlaylist;
using TrackInfo = IxmeRen.Lib.Zvooq.TrackInfo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ZvooqApiClient;

namespace Zvooq
{
    public class ZvooqClient
    {
        /// <summary>
        /// Session token shared by all requests except login; it stays null until LoginToZvooq or
        /// the AuthToken setter assigns it.
        /// </summary>
        private string _auth;
        public async Task<LoginResponse> LoginToZvooq(string email, string password)
        {
            // Either null argument throws an ArgumentNullException with no parameter name, before
            // any network traffic happens.
            if (email == null || password == null)
            {
                throw new ArgumentNullException();
            }
            string url = @"https://zvuk.com/api/login_or_register";
            // The credentials travel as form-urlencoded body fields named email and password.
            var formContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("email", email),
                new KeyValuePair<string, string>("password", password),
            });
            HttpClient httpClient = new HttpClient();
            HttpResponseMessage response = await httpClient.PostAsync(url, formContent);
            // Any status other than 200, including other 2xx codes, becomes an
            // AuthorizationException whose message names the status, e.g. "Server returned
            // Unauthorized status."
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                throw new AuthorizationException("Server returned " + response.StatusCode + " status.");
            }
            string responseString = await response.Content.ReadAsStringAsync();
            ZvoogResponse result = JsonConvert.DeserializeObject<ZvoogResponse>(responseString);
            // Both the auth and sauth values are returned to the caller, but only Auth is kept in
            // _auth for later headers. _auth and Username change only after the reply has parsed
            // successfully.
            var queryResult = new LoginResponse()
            {
                Auth = result.result.auth.value,
                SAuth = result.result.sauth.value
            };
            _auth = queryResult.Auth;
            Username = email;
            httpClient.Dispose();
            return queryResult;
        }
        /// <summary>
        /// Fetches every playlist of the token's user and maps each one into a PlaylistInfo,
        /// keeping the order in which the reply lists them.
        /// </summary>
        public async Task<PlaylistResponse> GetListOfPlaylists()
        {
            string url = @"https://zvuk.com/api/playlist";
            HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url);
            requestMessage.Headers.Add("X-AUTH-TOKEN", _auth);
            HttpClient httpClient = new HttpClient();
            HttpResponseMessage response = await httpClient.SendAsync(requestMessage);
            string responseString = await response.Content.ReadAsStringAsync();
            ZvoogResponse result = JsonConvert.DeserializeObject<ZvoogResponse>(responseString);
            // playlists is a JSON object whose property values are the playlist objects; the keys
            // are ignored, and the array is sized to the property count.
            JObject playlistsObject = result.result.playlists;
            PlaylistInfo[] playlistInfos = new PlaylistInfo[playlistsObject.Count];
            int counter = 0;
            foreach (var playlist in playlistsObject)
            {
                // Value<T> on a missing scalar key yields the default (false, 0 or null). The
                // three arrays below must be present, because their Count is read directly.
                JObject playlistObject = (JObject)playlist.Value;
                PlaylistInfo info = new PlaylistInfo()
                {
                    IsPublic = playlistObject.Value<bool>("isPublic"),
                    UserId = playlistObject.Value<int>("userId"),
                    Date = playlistObject.Value<DateTime>("date"),
                    Duration = playlistObject.Value<int>("duration"),
                    PlaylistId = playlistObject.Value<int>("id"),
                    IsDeleted = playlistObject.Value<bool>("isDeleted"),
                    Name = playlistObject.Value<string>("name"),
                    IsFavorite = playlistObject.Value<bool>("isFavorite"),
                    Description = playlistObject.Value<string>("description")
                };
                // Contributors and Invited are copied element by element as strings, and trackIds
                // as ints, so each array keeps the reply's order.
                JArray contributors = playlistObject.Value<JArray>("contributors");
                info.Contributors = new string[contributors.Count];
                for (int i = 0; i < contributors.Count; i++)
                {
                    info.Contributors[i] = contributors[i].Value<string>();
                }
                JArray invited = playlistObject.Value<JArray>("invited");
                info.Invited = new string[invited.Count];
                for (int i = 0; i < invited.Count; i++)
                {
                    info.Invited[i] = invited[i].Value<string>();
                }
                info.TrackCount = playlistObject.Value<int>("trackCount");
                JArray trackIds = playlistObject.Value<JArray>("trackIds");
                info.TrackIds = new int[trackIds.Count];
                for (int i = 0; i < trackIds.Count; i++)
                {
                    info.TrackIds[i] = trackIds[i].Value<int>();
                }
                info.SubscribersCount = playlistObject.Value<int>("subscribersCount");
                playlistInfos[counter] = info;
                counter++;
            }
            httpClient.Dispose();
            return new PlaylistResponse()
            {
                Playlists = playlistInfos
            };
        }
        /// <summary>
        /// The playlist id is pasted unescaped into the path, giving playlist/{id}/track, and the
        /// track goes in the form field track_id.
        /// </summary>
        public async Task AddTrackToPlaylist(string playlistId, int trackId)
        {
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(@"https://zvuk.com/api/playlist/" + playlistId + "/" + "track");
            var content = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("track_id", trackId.ToString())
            });

            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, uri);
            hrm.Headers.Add("X-AUTH-TOKEN", _auth);
            hrm.Content = content;
            HttpResponseMessage response = await httpClient.SendAsync(hrm);
            // The reply is read but neither returned nor inspected, so the caller gets no sign of
            // the outcome.
            string responseString = await response.Content.ReadAsStringAsync();
            httpClient.Dispose();
        }
        /// <summary>
        /// Sends one request per id, each awaited before the next, in list order. A repeated id is
        /// sent again, and an empty list sends nothing.
        /// </summary>
        public async Task AddTrackToPlaylist(string playlistId, List<int> trackId)
        {
            foreach (var p in trackId)
            {
                await AddTrackToPlaylist(playlistId, p);
            }
        }
        /// <summary>
        /// A null keyword is sent as an empty query, and the keyword is escaped, so "a b" becomes
        /// query=a%20b. The request asks for artists, tracks and releases, capped at limit results.
        /// </summary>
        public async Task<SearchResult> SearchTrack(string keyword, int limit = 1)
        {
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(String.Format(@"https://zvuk.com/sapi/search?query={0}&include=artist%20track%20release&limit={1}", Uri.EscapeDataString(keyword ?? String.Empty), limit));
            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, uri);
            hrm.Headers.Add("X-AUTH-TOKEN", _auth);
            HttpResponseMessage response = await httpClient.SendAsync(hrm);
            string responseString = await response.Content.ReadAsStringAsync();

            ZvoogResponse result = JsonConvert.DeserializeObject<ZvoogResponse>(responseString);
            // Tracks come from result.search.tracks.items, and each hit keeps only its id and
            // title.
            var searchObject = result.result.search.tracks.items;

            SearchResult searchResult = new SearchResult();
            int counter = 0;
            TrackListItem[] tracks = new TrackListItem[searchObject.Count];
            foreach (JToken item in searchObject)
            {
                tracks[counter] = new TrackListItem()
                {
                    Id = item.Value<int>("id"),
                    Title = item.Value<string>("title")
                };
                counter++;
            }

            // Releases are read from result.releases, outside the search object, and are optional.
            // When they are absent, Release stays unset while TrackList is always filled.
            JObject releasesObject = result.result.releases;
            if (releasesObject != null)
            {
                ReleaseResponse[] releases = new ReleaseResponse[releasesObject.Count];
                counter = 0;
                foreach (var release in releasesObject)
                {
                    JObject item = (JObject)release.Value;
                    ReleaseResponse rls = new ReleaseResponse();
                    JArray artistIDs = item.Value<JArray>("artist_ids");
                    rls.ArtistID = new int[artistIDs.Count];
                    for (int i = 0; i < artistIDs.Count; i++)
                    {
                        rls.ArtistID[i] = artistIDs[i].Value<int>();
                    }
                    rls.ArtistTitle = item.Value<string>("title");
                    Image image = new Image();
                    // Here the image object is read without a null check, so each release is
                    // expected to carry one.
                    JObject imageObject = item.Value<JObject>("image");
                    image.src = imageObject.Value<string>("src");
                    image.palette = imageObject.Value<string>("palette");
                    image.paletteBottom = imageObject.Value<string>("palette_bottom");

                    rls.Image = image;
                    rls.SearchTitle = item.Value<string>("search_title");
                    rls.Availability = item.Value<int>("availability");
                    rls.SearchCredits = item.Value<string>("search_credits");
                    JArray trackId = item.Value<JArray>("track_ids");
                    rls.TrackId = new int[trackId.Count];
                    for (int i = 0; i < trackId.Count; i++)
                    {
                        rls.TrackId[i] = trackId[i].Value<int>();
                    }
                    JArray artistNames = item.Value<JArray>("artist_names");
                    rls.ArtistNames = new string[artistNames.Count];
                    for (int i = 0; i < artistNames.Count; i++)
                    {
                        rls.ArtistNames[i] = artistNames[i].Value<string>();
                    }
                    rls.Credits = item.Value<string>("credits");
                    rls.LabelId = item.Value<int>("label_id");
                    rls.Template = item.Value<string>("template");
                    rls.HasImage = item.Value<bool>("has_image");
                    rls.Date = item.Value<int>("date");
                    rls.Price = item.Value<int>("price");
                    rls.Type = item.Value<string>("type");
                    rls.Id = item.Value<int>("id");
                    JArray genreId = item.Value<JArray>("genre_ids");
                    rls.GenreId = new int[genreId.Count];
                    for (int i = 0; i < genreId.Count; i++)
                    {
                        rls.GenreId[i] = genreId[i].Value<int>();
                    }
                    releases[counter] = rls;
                    counter++;
                }
                searchResult.Release = releases;
            }
            searchResult.TrackList = tracks;
            httpClient.Dispose();
            return searchResult;
        }
        /// <summary>
        /// C# overload resolution prefers this exact one-parameter signature over the
        /// optional-parameter one, so one-argument calls land here and forward a limit of 1.
        /// </summary>
        public async Task<SearchResult> SearchTrack(string keyword)
        {
            return await SearchTrack(keyword, 1);
        }
        /// <summary>
        /// The path ends in a slash. The client is disposed as soon as the body has been read,
        /// before any parsing.
        /// </summary>
        public async Task<PlaylistInfoResponse> GetPlaylistById(int playlistId)
        {
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(String.Format(@"https://zvuk.com/api/playlist/{0}/", playlistId));
            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, uri);
            hrm.Headers.Add("X-AUTH-TOKEN", _auth);
            HttpResponseMessage response = await httpClient.SendAsync(hrm);
            string responseString = await response.Content.ReadAsStringAsync();
            httpClient.Dispose();
            // An empty body returns a response with an empty TrackInfo array, and ArtistInfo is
            // left unassigned.
            if (String.IsNullOrEmpty(responseString))
            {
                return new PlaylistInfoResponse()
                {
                    TrackInfo = new TrackInfo[0]
                };
            }
            // The generic form keeps result as a raw JObject, whose tracks and artists properties
            // are objects whose values are walked.
            ZvoogResponse<JObject> result = JsonConvert.DeserializeObject<ZvoogResponse<JObject>>(responseString);
            var queryResult = result.result;
            var tracks = new PlaylistInfoResponse();
            var tracksObjects = queryResult.Value<JObject>("tracks");
            tracks.TrackInfo = new TrackInfo[tracksObjects.Count];
            int counter = 0;
            foreach (var track in tracksObjects)
            {
                TrackInfo trackInfo = new TrackInfo();
                JObject trackObject = (JObject)track.Value;
                // artistNames holds numeric values, parsed as ints into ArtistName.
                // CreateExportPlaylistInfoList matches them against ArtistInfo.Id to find names.
                JArray artists = trackObject.Value<JArray>("artistNames");
                trackInfo.ArtistName = new int[artists.Count];
                for (int i = 0; i < artists.Count; i++)
                {
                    trackInfo.ArtistName[i] = artists[i].Value<int>();
                }
                trackInfo.ReleaseId = trackObject.Value<int>("releaseId");
                trackInfo.Name = trackObject.Value<string>("name");
                trackInfo.Artist = trackObject.Value<string>("artist");
                trackInfo.Duration = trackObject.Value<int>("duration");
                trackInfo.Position = trackObject.Value<int>("position");
                trackInfo.Price = trackObject.Value<int>("price");
                trackInfo.Id = trackObject.Value<int>("id");
                trackInfo.Availability = trackObject.Value<int>("availability");
                tracks.TrackInfo[counter] = trackInfo;
                counter++;
            }
            var artistsObject = result.result.Value<JObject>("artists");
            tracks.ArtistInfo = new ArtistInfo[artistsObject.Count];
            counter = 0;
            foreach (var aritst in artistsObject)
            {
                JObject artist = (JObject)aritst.Value;
                ArtistInfo artistInfo = new ArtistInfo();
                artistInfo.Id = artist.Value<int>("id");
                artistInfo.HasPage = artist.Value<bool>("hasPage");
                artistInfo.Name = artist.Value<string>("name");
                ImageInfo image = new ImageInfo();
                var imageObject = artist.Value<JObject>("image");
                // The artist image is optional. Without it an empty ImageInfo with default fields
                // is still attached, so Image is never null.
                if (imageObject != null)
                {
                    image.Src = imageObject.Value<string>("src");
                    image.Pallete = imageObject.Value<string>("palette");
                    image.PaletteBottom = imageObject.Value<string>("palette_bottom");
                    image.Width = imageObject.Value<int>("w");
                    image.Height = imageObject.Value<int>("h");
                }
                artistInfo.Image = image;
                tracks.ArtistInfo[counter] = artistInfo;
                counter++;
            }
            return tracks;
        }
        /// <summary>
        /// Searches each name in order with a limit of 1 and adds the top hit's id. Names with no
        /// hits are skipped, so three names with one miss give three searches and two adds.
        /// </summary>
        public async Task ImportTracksToPlaylistAsync(string playlistId, string[] trackName)
        {
            for (int i = 0; i < trackName.Length; i++)
            {
                var resultObject = await SearchTrack(trackName[i]);
                if (resultObject.TrackList.Length == 0)
                {
                    continue;
                }
                var trackID = resultObject.TrackList[0].Id;
                await AddTrackToPlaylist(playlistId, trackID);
            }
        }
        /// <summary>
        /// Builds one ImportPlaylist per track, in the order GetPlaylistById returned them.
        /// </summary>
        public async Task<List<ImportPlaylist>> CreateExportPlaylistInfoList(int playlistId)
        {
            var playlistInfo = await GetPlaylistById(playlistId);
            List<ImportPlaylist> importPlaylists = new List<ImportPlaylist>();
            for (int i = 0; i < playlistInfo.TrackInfo.Length; i++)
            {
                var objTrack = playlistInfo.TrackInfo[i];
                ImportPlaylist import = new ImportPlaylist();
                import.TrackId = objTrack.Id;
                import.TrackName = objTrack.Name;
                var artistIdList = objTrack.ArtistName;
                // Every artist id is compared with every ArtistInfo entry, and each match
                // overwrites ArtistName. With ids [5,9] both known, the name for 9 is kept; with
                // no match, the name stays unset.
                for (int j = 0; j < artistIdList.Length; j++)
                {
                    for (int k = 0; k < playlistInfo.ArtistInfo.Length; k++)
                    {
                        if (artistIdList[j] == playlistInfo.ArtistInfo[k].Id)
                        {
                            import.ArtistName = playlistInfo.ArtistInfo[k].Name;
                        }
                    }
                }
                // The null test sits in the loop condition, so an unassigned ReleaseInfo skips the
                // album lookup. If several releases match, the last one wins.
                for (int j = 0; playlistInfo.ReleaseInfo != null && j < playlistInfo.ReleaseInfo.Length; j++)
                {
                    if (objTrack.ReleaseId == playlistInfo.ReleaseInfo[j].Id)
                    {
                        import.AlbumName = playlistInfo.ReleaseInfo[j].AlbumName;
                    }
                }
                importPlaylists.Add(import);
            }
            return importPlaylists;
        }
        public async Task<PlaylistInfoResponse> AddNewPlaylist(string name)
        {
            // The current time in Unix seconds goes in _timestamp, and track_list "[]" makes the
            // new playlist start empty.
            DateTimeOffset dateTimeOffset = DateTimeOffset.UtcNow;
            long unixTime = dateTimeOffset.ToUnixTimeSeconds();
            Uri uri = new Uri(@"https://zvuk.com/api/playlist");
            var content = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("name", name),
                new KeyValuePair<string, string>("track_list", "[]"),
                new KeyValuePair<string, string>("_timestamp", unixTime.ToString())
            });
            HttpClient httpClient = new HttpClient();
            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, uri);
            hrm.Headers.Add("X-AUTH-TOKEN", _auth);
            hrm.Content = content;
            HttpResponseMessage response = await httpClient.SendAsync(hrm);
            string responseString = await response.Content.ReadAsStringAsync();
            ZvoogResponse result = JsonConvert.DeserializeObject<ZvoogResponse>(responseString);
            // Each entry in the reply overwrites PlaylistInfo, so only the last one is returned.
            // If there are none, PlaylistInfo stays unset.
            JObject playlistsObject = result.result.playlists;
            var playlistResult = new PlaylistInfoResponse();
            int counter = 0;
            foreach (var playlist in playlistsObject)
            {
                JObject playlistObject = (JObject)playlist.Value;
                PlaylistInfo info = new PlaylistInfo();
                info.Description = playlistObject.Value<string>("description");
                JArray contributors = playlistObject.Value<JArray>("contributors");
                info.Contributors = new string[contributors.Count];
                for (int i = 0; i < contributors.Count; i++)
                {
                    info.Contributors[i] = contributors[i].Value<string>();
                }
                Image image = new Image();
                // The image object is read without a null check here, so the reply is expected to
                // include one for each playlist.
                JObject imageObject = playlistObject.Value<JObject>("image");
                image.src = imageObject.Value<string>("src");
                image.palette = imageObject.Value<string>("palette");
                image.paletteBottom = imageObject.Value<string>("palette_bottom");
                info.Image = image;
                info.IsPublic = playlistObject.Value<bool>("isPublic");
                info.UserId = playlistObject.Value<int>("userId");
                info.Date = playlistObject.Value<DateTime>("date");
                info.Duration = playlistObject.Value<int>("duration");
                info.PlaylistId = playlistObject.Value<int>("id");
                info.IsDeleted = playlistObject.Value<bool>("isDeleted");
                info.Name = playlistObject.Value<string>("name");
                info.IsFavorite = playlistObject.Value<bool>("isFavorite");
                JArray invited = playlistObject.Value<JArray>("invited");
                info.Invited = new string[invited.Count];
                for (int i = 0; i < invited.Count; i++)
                {
                    info.Invited[i] = invited[i].Value<string>();
                }
                info.TrackCount = playlistObject.Value<int>("trackCount");
                JArray trackIds = playlistObject.Value<JArray>("trackIds");
                info.TrackIds = new int[trackIds.Count];
                for (int i = 0; i < trackIds.Count; i++)
                {
                    info.TrackIds[i] = trackIds[i].Value<int>();
                }
                info.SubscribersCount = playlistObject.Value<int>("subscribersCount");
                playlistResult.PlaylistInfo = info;
                counter++;
            }
            return playlistResult;
        }
        /// <summary>
        /// Rewrites the playlist's whole track list rather than deleting one entry.
        /// </summary>
        public async Task RemoveSongFromPlaylist(int playlistId, int trackId)
        {
            HttpClient httpClient = new HttpClient();
            // Loads every playlist and picks the one with a matching id; First throws
            // InvalidOperationException if there is none. The Where drops every copy of the track,
            // so [3,7,7,9] minus 7 leaves [3,9].
            var ExistingSongs = (await GetListOfPlaylists()).Playlists.First(p => p.PlaylistId == playlistId).TrackIds.Where(val => val != trackId).ToArray();
            DateTimeOffset dateTimeOffset = DateTimeOffset.UtcNow;
            long unixTime = dateTimeOffset.ToUnixTimeSeconds();
            Uri uri = new Uri(String.Format(@"https://zvuk.com/api/playlist/{0}", playlistId));
            var content = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("track_list", '[' + String.Join(",", ExistingSongs.Select(val => val.ToString())) + ']'),
                new KeyValuePair<string, string>("_timestamp", unixTime.ToString())
            });
            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Post, uri);
            hrm.Headers.Add("X-AUTH-TOKEN", _auth);
            hrm.Content = content;
            await httpClient.SendAsync(hrm);
        }
        /// <summary>
        /// Deletes by sending a GET request with the query parameter _method=DELETE, not by using
        /// the HTTP DELETE verb.
        /// </summary>
        public async Task RemovePlaylist(int playlistId)
        {
            HttpClient httpClient = new HttpClient();
            Uri uri = new Uri(String.Format(@"https://zvuk.com/api/playlist/{0}?_method=DELETE", playlistId));
            HttpRequestMessage hrm = new HttpRequestMessage(HttpMethod.Get, uri);
            hrm.Headers.Add("X-AUTH-TOKEN", _auth);
            await httpClient.SendAsync(hrm);
        }
        /// <summary>
        /// Lets a caller reuse a token from an earlier login without calling LoginToZvooq; the
        /// getter returns the value last stored by either path.
        /// </summary>
        public string AuthToken
        {
            set
            {
                _auth = value;
            }
            get
            {
                return _auth;
            }
        }
        /// <summary>
        /// LoginToZvooq sets this to the email address; otherwise it holds whatever a caller
        /// assigns.
        /// </summary>
        public string Username { get; set; }
    }
}
