/*
 * Client for a remote music API that signs every call with OAuth 1.0 HMAC-SHA1 and maps the JSON
 * replies onto response objects. A public method builds a path and a parameter map and hands them
 * to InitRequest. InitRequest has GenerateSignature add the OAuth fields, sort them and sign them,
 * then builds an HttpRequestMessage with fixed headers and the signed query. GetRawResponse sends
 * the message and turns failures into error-flagged raw results. GetResponse then returns either
 * an error-marked T or a T deserialized by a serializer that carries custom converters. Tokens are
 * passed in on each call; AuthorizeTask also stores the token it obtains in a static property
 * shared by all instances.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Shared.Json.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using IxmeRen.Abstractions.Extensions;

namespace IxmeRen.Lib.Audiomack
{
    public class Audiomack
    {
        /// <summary>
        /// Feeds GenNonce; created once in the constructor and reused for every nonce this client
        /// makes.
        /// </summary>
        private readonly Random _random;
        private const string API_ENDPOINT = "https://api.audiomack.com/v1";

        /// <summary>
        /// Consumer secret: GenerateSignature puts it before the '&amp;' in the HMAC key, with the
        /// token secret, if any, after it.
        /// </summary>
        private const string API_SECRET = "YOUR_API_SECRET";
        private const string USER_AGENT = "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:72.0) Gecko/20100101 Firefox/72.0";
        /// <summary>
        /// Sent as oauth_consumer_key on every signed request.
        /// </summary>
        private const string API_CONSUMER = "YOUR_CONSUMER_KEY";
        /// <summary>
        /// Both values go into each request's OAuth fields and so into the signed base string; Hmac
        /// always computes HMAC-SHA1 whatever SIGNATURE_METHOD holds.
        /// </summary>
        private const string SIGNATURE_METHOD = "HMAC-SHA1";
        private const string OAUTH_VERSION = "1.0";

        private readonly JsonSerializer _serializer = new JsonSerializer();

        /// <summary>
        /// Registers the custom converters on the serializer that GetResponse, GetPlaylists and
        /// GetPlaylistDetails pass to ToObject, so every typed result in this class is read through
        /// them.
        /// </summary>
        public Audiomack()
        {
            _random = new Random();

            _serializer = new JsonSerializer();
            _serializer.Converters.Add(new BooleanConverter());
            _serializer.Converters.Add(new VolumeDataConverter());
            _serializer.Converters.Add(new ColorConverter());
            _serializer.Converters.Add(new ImagesConverter());
            _serializer.Converters.Add(new NumberConverter());
        }

        /// <summary>
        /// Maps genre identifiers to display names. The getter builds a new dictionary on each
        /// access, so changes one caller makes never reach another caller.
        /// </summary>
        public static Dictionary<string, string> MusicGenres
        {
            get
            {
                return new Dictionary<string, string>
                {
                    ["rap"] = "Hip-Hop/Rap",
                    ["rnb"] = "R&B",
                    ["electronic"] = "Electronic",
                    ["dancehall"] = "Reggae",
                    ["pop"] = "Pop",
                    ["podcast"] = "Podcast",
                    ["afrobeats"] = "Afrobeats",
                    ["dj-mix"] = "DJ Mix",
                    ["rock"] = "Rock",
                    ["latin"] = "Latin",
                    ["jazz"] = "Jazz/Blues",
                    ["country"] = "Country",
                    ["classical"] = "Classical",
                    ["gospel"] = "Gospel",
                    ["acapella"] = "Acapella",
                    ["instrumental"] = "Instrumental",
                };
            }
        }

        /// <summary>
        /// Path-only form used by GenerateSignature, because the URL part of the signed base string
        /// must carry no query string.
        /// </summary>
        private string FormatApiUrl(string part)
        {
            return FormatApiUrl(part, string.Empty);
        }

        /// <summary>
        /// Appends the query with a '?' unless the query already starts with one, then prefixes the
        /// endpoint, adding a slash when the path lacks one. Example: ("/search", "q=a") gives the
        /// endpoint plus /search?q=a, and ("tags", "?x=1") gives the endpoint plus /tags?x=1.
        /// </summary>
        private string FormatApiUrl(string part, string query)
        {
            if (!string.IsNullOrEmpty(query))
            {
                if (query.StartsWith("?"))
                {
                    part += query;
                }
                else
                {
                    part += "?" + query;
                }
            }
            
            if (part.StartsWith("/"))
                return API_ENDPOINT + part;

            return "https://api.audiomack.com/v1/" + part;
        }

        /// <summary>
        /// Computes the HMAC-SHA1 of text under key, taking both as ASCII bytes, and returns the
        /// hash Base64-encoded. The text that reaches this method is fully percent-escaped, so it
        /// is plain ASCII.
        /// </summary>
        private string Hmac(string key, string text)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            HMACSHA1 hmac = new HMACSHA1(encoding.GetBytes(key));

            byte[] text_bytes = encoding.GetBytes(text);
            byte[] hash_bytes = hmac.ComputeHash(text_bytes);

            return PadBase64(Convert.ToBase64String(hash_bytes));
        }

        /// <summary>
        /// Pads the string to a multiple of four with '='. Example: a length of 27 gives 27 + (4 -
        /// 3) % 4 = 28, while a length of 28 adds (4 - 0) % 4 = 0 and stays unchanged.
        /// </summary>
        private string PadBase64(string base64)
        {
            return base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
        }

        /// <summary>
        /// Builds a 32-character nonce from 62 letters and digits. NextDouble is always below 1, so
        /// floor(NextDouble() * 62) always falls in the index range 0 to 61.
        /// </summary>
        private string GenNonce()
        {
            int length = 32;
            string allowedChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

            string result = string.Empty;

            for (int i = 0; i < length; i++)
            {
                result += allowedChars[(int)Math.Floor(_random.NextDouble() * allowedChars.Length)];
            }

            return result;
        }

        /// <summary>
        /// Produces the OAuth fields and the signature for one request. The token and its secret
        /// must both be present or both be absent. The user parameters are percent-escaped and
        /// merged with the OAuth fields, sorted by key and then value, joined as key=value pairs
        /// with '&amp;', and the result is escaped again. A user key that escapes to the name of an
        /// OAuth field, such as oauth_nonce, makes Add throw ArgumentException.
        /// </summary>
        private OAuthQueryParameters GenerateSignature(HttpMethod method, string urlPart, Dictionary<string, string> parameters, string oauthToken, string oauthTokenSecret)
        {
            bool hasToken = !string.IsNullOrEmpty(oauthToken);
            bool hasSecret = !string.IsNullOrEmpty(oauthTokenSecret);

            if (!hasToken && hasSecret)
            {
                throw new InvalidOperationException("Token can not be empty if secret is specified");
            }
            else if (hasToken && !hasSecret)
            {
                throw new InvalidOperationException("Secret can not be empty if token is specified");
            }

            // A null map is treated as having no user parameters.
            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            // The timestamp and nonce are new on each call, so two otherwise identical requests
            // carry different signatures.
            string oauthTime = Utils.ToTimestamp(DateTime.UtcNow).ToString();
            string oauthNonce = GenNonce();

            var oauth_parameters = new Dictionary<string, string>
            {
                ["oauth_consumer_key"] = API_CONSUMER,
                ["oauth_nonce"] = oauthNonce,
                ["oauth_signature_method"] = SIGNATURE_METHOD,
                ["oauth_timestamp"] = oauthTime,
                ["oauth_version"] = OAUTH_VERSION,
            };

            // oauth_token is added, and so signed, only for user-level calls; consumer-only calls
            // leave it out.
            if (hasToken)
            {
                oauth_parameters.Add("oauth_token", oauthToken);
            }

            Dictionary<string, string> request_parameters = new Dictionary<string, string>();
            Dictionary<string, string> all_parameters = new Dictionary<string, string>(oauth_parameters);

            // Uri.EscapeDataString throws ArgumentNullException on a null value, so a null
            // parameter value, such as a null search query, fails here before any request is sent.
            foreach (var parameter in parameters)
            {
                var encoded_key = Uri.EscapeDataString(parameter.Key);
                var encoded_value = Uri.EscapeDataString(parameter.Value);

                request_parameters.Add(encoded_key, encoded_value);
                all_parameters.Add(encoded_key, encoded_value);
            }

            var ordered = all_parameters
                    .OrderBy(x => x.Key)
                    .ThenBy(x => x.Value);

            // The base string is the HTTP method, the escaped URL without its query, and the
            // escaped parameter string, joined with '&'. Example: a parameter q = "a b" is stored
            // as q=a%20b and appears in the base string as q%3Da%2520b.
            string[] signatureParts =
            {
                method.Method,
                Uri.EscapeDataString(FormatApiUrl(urlPart)),
                Uri.EscapeDataString(string.Join("&", ordered.Select(x => x.Key + "=" + x.Value)))
            };

            // The key is always the consumer secret followed by '&', with the token secret
            // appended only for user calls. A consumer-only call therefore signs with a key that
            // ends in '&'.
            string signatureKey = API_SECRET + "&";

            if (hasSecret)
            {
                signatureKey += oauthTokenSecret;
            }
            
            string signatureText = string.Join("&", signatureParts);
            string signature = Hmac(signatureKey, signatureText);

            // The Base64 signature can contain '+', '/' and '=', so it is escaped before it goes
            // into the query. It is added only after signing, since it cannot be part of its own
            // base string.
            oauth_parameters.Add("oauth_signature", Uri.EscapeDataString(signature));
            all_parameters.Add("oauth_signature", Uri.EscapeDataString(signature));

            // parameters is passed as given, unescaped. all_parameters holds the escaped user
            // values plus every OAuth field, now including oauth_signature.
            return new OAuthQueryParameters(oauth_parameters, parameters, all_parameters);
        }

        /// <summary>
        /// Consumer-only signing: there is no token, so no token secret goes into the key.
        /// </summary>
        private OAuthQueryParameters GenerateSignature(HttpMethod method, string urlPart, Dictionary<string, string> parameters)
        {
            return GenerateSignature(method, urlPart, parameters, null, null);
        }

        /// <summary>
        /// Builds the bare message for the full URL with fixed Host, Accept, Accept-Language and
        /// User-Agent headers. Nothing is signed here, so callers pass a query that is already
        /// signed.
        /// </summary>
        private HttpRequestMessage InitRequest(HttpMethod method, string path, string query)
        {
            return Downloader.BuildRequestMessage(method, FormatApiUrl(path, query))
                .WithHost("api.audiomack.com")
                .WithAccept("*/*")
                .WithAcceptLanguage("ro,en-US;q=0.9,en;q=0.8")
                .WithUserAgent(USER_AGENT);
        }

        /// <summary>
        /// Consumer-only variant for calls made without a user token, such as Authorize,
        /// GetSearchSuggestions and the playlist browse methods.
        /// </summary>
        private HttpRequestMessage InitRequest(HttpMethod method, string path, Dictionary<string, string> parameters)
        {
            return InitRequest(method, path, parameters, null, null);
        }

        /// <summary>
        /// A null token falls back to consumer-only signing, so the methods that take a TokenInfo?
        /// work both signed in and anonymously.
        /// </summary>
        private HttpRequestMessage InitRequest(HttpMethod method, string path, Dictionary<string, string> parameters, TokenInfo? token)
        {
            if (token == null)
                return InitRequest(method, path, parameters, null, null);
            return InitRequest(method, path, parameters, token.Token, token.Secret);
        }

        /// <summary>
        /// Signs first, then builds the request. The signed query (signature.FullQuery) goes on the
        /// URL for every method, and for DELETE or PUT the user parameters are also sent as a UTF-8
        /// form-encoded body. The signed URL and the requested URL both come from FormatApiUrl over
        /// the same path, which keeps them in step.
        /// </summary>
        private HttpRequestMessage InitRequest(HttpMethod method, string path, Dictionary<string, string> parameters, string oauthToken, string oauthTokenSecret)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("API call path is required");
            }

            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            var signature = GenerateSignature(method, path, parameters, oauthToken, oauthTokenSecret);
            var message = InitRequest(method, path, signature.FullQuery);

            switch (method.Method)
            {
                // GET and POST get no body here, so their parameters travel only in the signed
                // query string.
                case "DELETE" or "PUT":
                    message.WithStringContent(signature.UserParams, Encoding.UTF8, "application/x-www-form-urlencoded");
                    break;
            }

            return message;
        }

        /// <summary>
        /// Sends the request and always returns a RawApiResponse or throws. Success gives (false,
        /// body). A WebException without a response, or any other exception, gives (true, empty),
        /// which GetResponse turns into the unknown error. A WebException that has a body gives
        /// (true, body) when the body is valid JSON; otherwise it throws
        /// FailedHttpRequestException. Because sibling catch clauses do not catch each other's
        /// exceptions, that exception reaches the caller.
        /// </summary>
        private async Task<RawApiResponse> GetRawResponse(HttpRequestMessage request)
        {
            using (var downloader = new Downloader())
            {
                try
                {
                    string result = await downloader.DownloadStringAsync(request).ConfigureAwait(false);
                    return new RawApiResponse(false, result);
                }
                catch (WebException exception)
                {
                    if (exception.Response == null)
                    {
                        return new RawApiResponse(true, string.Empty);
                    }

                    string? validated = null;
                    using (var reader = new StreamReader(exception.Response.GetResponseStream()))
                    {
                        string json = reader.ReadToEnd();

                        if (!JsonValidator.TryValidateSingle(json, out validated))
                        {
                            throw new FailedHttpRequestException(exception);
                        }

                        return new RawApiResponse(true, json);
                    }
                }
                catch
                {
                    return new RawApiResponse(true, string.Empty);
                }
            }
        }

        /// <summary>
        /// Maps a raw result to T. An error with no body becomes the code-0 unknown error, an error
        /// with a body is read by RawApiResponse.GetError, and a success is deserialized whole with
        /// the serializer that carries the converters.
        /// </summary>
        private async Task<T> GetResponse<T>(HttpRequestMessage request) where T : AudiomackResponseBase, new()
        {
            var response = await GetRawResponse(request).ConfigureAwait(false);

            if (response.IsError)
            {
                if (string.IsNullOrEmpty(response.Raw))
                {
                    return AudiomackError.UnknownError<T>();
                }
                
                return response.GetError<T>();
            }

            return response.Json.ToObject<T>(_serializer);
        }

        /// <summary>
        /// Shared by the three Search methods, which differ only in searchType and T. The page is
        /// raised to at least 1, so 0 or -5 become 1, and each page asks for 20 results.
        /// verified=on and genre are added, and therefore signed, only when the filter asks for
        /// them.
        /// </summary>
        private async Task<T> DoSearch<T>(string searchType, string query, int page, SearchFilter filter, TokenInfo? token) where T : AudiomackResponseBase, new()
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            const string path = "/search";

            page = page < 1 ? 1 : page;
            var parameters = new Dictionary<string, string>
            {
                ["q"] = query,
                ["page"] = page.ToString(),
                ["show"] = searchType,
                ["limit"] = "20",
                ["sort"] = filter.SortBy,
            };

            if (filter.OnlyVerified)
            {
                parameters.Add("verified", "on");
            }
            if (!string.IsNullOrEmpty(filter.Genre))
            {
                parameters.Add("genre", filter.Genre);
            }

            using (var request = InitRequest(HttpMethod.Get, path, parameters, token))
            {
                return await GetResponse<T>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Exchanges an email and password for a token in client_auth mode. The call is signed with
        /// the consumer secret alone, since no token exists yet.
        /// </summary>
        public async Task<AuthorizationResponse> Authorize(string email, string password)
        {
            const string path = "/access_token";
            var parameters = new Dictionary<string, string>
            {
                ["x_auth_mode"] = "client_auth",
                ["x_auth_password"] = password,
                ["x_auth_username"] = email,
            };

            using (var request = InitRequest(HttpMethod.Post, path, parameters).WithReferer("https://audiomack.com/login"))
            {
                return await GetResponse<AuthorizationResponse>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Static, so every Audiomack instance shares it. AuthorizeTask writes it, while the
        /// request methods take their token as an argument instead.
        /// </summary>
        public static TokenInfo? TokenInfo { get; set; }

        /// <summary>
        /// Wraps Authorize. An error response, including the unknown error from a failed send,
        /// becomes an AuthorizationException carrying the error's message; only on success is the
        /// token stored in the static TokenInfo.
        /// </summary>
        public async Task<AuthorizationResponse> AuthorizeTask(string email, string password)
        {
            var response = await Authorize(email, password).ConfigureAwait(false);

            if (response.Error != null)
            {
                throw new AuthorizationException($"Failed to authorize, {response.Error.Message}");
            }

            TokenInfo = response.TokenData;

            return response;
        }

        /// <summary>
        /// Reads the browse page by hand instead of through GetResponse. Each item in results is
        /// expected to be an object whose first property is a category: the property's name becomes
        /// the category name and its value becomes the list of playlists. Example: an item {"Top":
        /// [...]} adds a category named Top. An item whose first child is not a property is
        /// skipped, and only the first property of each item is read.
        /// </summary>
        public async Task<BrowsePlaylistsResponse> GetPlaylists(int page)
        {
            page = page < 1 ? 1 : page;
            string path = "/tags/page/" + page.ToString();

            using (var request = InitRequest(HttpMethod.Get, path, new Dictionary<string, string> { ["playlist_count"] = "4" }).WithReferer("https://audiomack.com/playlists/browse"))
            {
                RawApiResponse response = await GetRawResponse(request).ConfigureAwait(false);

                if (response.IsError)
                {
                    return response.GetError<BrowsePlaylistsResponse>();
                }

                var result = new BrowsePlaylistsResponse();

                // An empty object in results makes First() throw InvalidOperationException. If the
                // results lookup yields null, the foreach throws NullReferenceException.
                foreach (var item in (IEnumerable<JToken>)response.Json["results"]!)
                {
                    var property = item.Children().First();

                    switch (property.Type)
                    {
                        case JTokenType.Property:
                            {
                                var category = new PlaylistCategory();
                                var prop = (JProperty)property;

                                category.Name = prop.Name;
                                category.Playlists = prop.Value.ToObject<List<PlaylistInfo>>(_serializer);

                                result.Categories.Add(category);
                                break;
                            }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Fetches one category's playlists. The category name is percent-escaped into the path,
        /// and that escaped path is both the one signed and the one requested.
        /// </summary>
        public async Task<PlaylistsInfoResponse> GetPlaylists(string categoryName, int page)
        {
            page = page < 1 ? 1 : page;
            string path = "/tags/" + Uri.EscapeDataString(categoryName) + "/page/" + page.ToString();

            using (var request = InitRequest(HttpMethod.Get, path, new Dictionary<string, string> { ["limit"] = "4" }).WithReferer("https://audiomack.com/playlists/browse"))
            {
                return await GetResponse<PlaylistsInfoResponse>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// artist and playlist go into the path unescaped, and the same path forms the Referer. The
        /// playlist is read from the results field rather than from the top level of the reply.
        /// </summary>
        public async Task<PlaylistDetails> GetPlaylistDetails(string artist, string playlist, TokenInfo? token)
        {
            var path =  $"/playlist/{artist}/{playlist}";

            using (var request = InitRequest(HttpMethod.Get, path, (Dictionary<string, string>?)null, token).WithReferer("https://audiomack.com" + path))
            {
                RawApiResponse response = await GetRawResponse(request).ConfigureAwait(false);

                if (response.IsError)
                {
                    return response.GetError<PlaylistDetails>();
                }

                return response.Json["results"]!.ToObject<PlaylistDetails>(_serializer);
            }
        }

        /// <summary>
        /// Consumer-only autosuggest lookup; a null query throws during signing, before any request
        /// is sent.
        /// </summary>
        public async Task<SearchSuggestionsResponse> GetSearchSuggestions(string query)
        {
            const string path = "/search_autosuggest";
            var parameters = new Dictionary<string, string>
            {
                ["q"] = query,
            };

            using (var request = InitRequest(HttpMethod.Get, path, parameters))
            {
                return await GetResponse<SearchSuggestionsResponse>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Each search variant sends its own show value to DoSearch (songs, artists or playlists)
        /// and reads the reply as its own response type.
        /// </summary>
        public Task<MusicSearchResponse> SearchMusic(string query, int page, SearchFilter filter, TokenInfo? token) => DoSearch<MusicSearchResponse>("songs", query, page, filter, token);

        public Task<ArtistSearchResponse> SearchArtists(string query, int page, SearchFilter filter, TokenInfo? token) => DoSearch<ArtistSearchResponse>("artists", query, page, filter, token);

        public Task<PlaylistSearchResponse> SearchPlaylists(string query, int page, SearchFilter filter, TokenInfo? token) => DoSearch<PlaylistSearchResponse>("playlists", query, page, filter, token);

        /// <summary>
        /// Adds one track by id with a signed POST; playlistId goes into the path unescaped.
        /// </summary>
        public async Task<PlaylistDetails> AddSongToPlaylist(string playlistId, string songId, TokenInfo? token)
        {
            string path = "/playlist/" + playlistId + "/track";
            var parameters = new Dictionary<string, string>
            {
                ["music_id"] = songId,
            };

            using (var request = InitRequest(HttpMethod.Post, path, parameters, token))
            {
                return await GetResponse<PlaylistDetails>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A null or empty title is rejected with ArgumentNullException before any request is made.
        /// genre is sent empty and private is sent as yes or no, all in the signed query.
        /// </summary>
        public async Task<PlaylistDetails> CreatePlaylist(string title, bool isPrivate, TokenInfo? token)
        {
            if (string.IsNullOrEmpty(title))
            {
                throw new ArgumentNullException(nameof(title));
            }

            const string path = "/playlist";

            var parameters = new Dictionary<string, string>
            {
                ["title"] = title,
                ["genre"] = string.Empty,
                ["private"] = isPrivate ? "yes" : "no",
            };

            using (var request = InitRequest(HttpMethod.Post, path, parameters, token))
            {
                return await GetResponse<PlaylistDetails>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the playlist, then adds the songs one at a time in array order. It returns false
        /// only when creation fails; the result of each AddSongToPlaylist is not inspected. A null
        /// musicIds throws only after the playlist has been created.
        /// </summary>
        public async Task<bool> CreatePlaylistWithMultipleSongs(string title, bool isPrivate, string[] musicIds, TokenInfo? token)
        {
            var playlist = await CreatePlaylist(title, isPrivate, token).ConfigureAwait(false);

            if (playlist.IsError)
                return false;

            foreach (var id in musicIds)
                await AddSongToPlaylist(playlist.Id!, id, token).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Unfiltered form: with no musicId, pages hold 50 playlists.
        /// </summary>
        public Task<PlaylistsResponse> GetMyPlaylists(int page, TokenInfo token) => GetMyPlaylists(page, null, token);

        /// <summary>
        /// With a musicId the limit rises to 100 and music_id is sent; without one the limit is 50.
        /// The page is raised to at least 1.
        /// </summary>
        public async Task<PlaylistsResponse> GetMyPlaylists(int page, string? musicId, TokenInfo token)
        {
            page = page < 1 ? 1 : page;

            var parameters = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(musicId))
            {
                parameters.Add("limit", "100");
                parameters.Add("music_id", musicId);
            }
            else
            {
                parameters.Add("limit", "50");
            }

            using (var request = InitRequest(HttpMethod.Get, "/user/playlists/page/" + page.ToString(), parameters, token))
            {
                return await GetResponse<PlaylistsResponse>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Awaits the response inside the using block, so the request is disposed only after the
        /// send finishes.
        /// </summary>
        public async Task<TracksResponse> GetFavorites(int page, string user, TokenInfo token)
        {
            page = page < 1 ? 1 : page;

            // Asks for 50 songs per page; user goes into the path unescaped.
            var parameters = new Dictionary<string, string>
            {
                ["limit"] = "50",
                ["show"] = "song",
            };

            using (var request = InitRequest(HttpMethod.Get, "/artist/" + user + "/favorites/page/" + page.ToString(), parameters, token))
            {
                return await GetResponse<TracksResponse>(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A PUT, so the empty parameter map is also sent as a form body. The raw result is
        /// discarded, so a failure goes unreported unless its error body is not valid JSON, in
        /// which case FailedHttpRequestException is thrown.
        /// </summary>
        public async Task FavoriteTrack(string id, TokenInfo? token)
        {
            using (var request = InitRequest(HttpMethod.Put, "/music/" + id + "/favorite", new Dictionary<string, string>(), token))
            {
                await GetRawResponse(request).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Same as FavoriteTrack, but with DELETE on the same path.
        /// </summary>
        public async Task UnfavoriteTrack(string id, TokenInfo? token)
        {
            using (var request = InitRequest(HttpMethod.Delete, "/music/" + id + "/favorite", new Dictionary<string, string>(), token))
            {
                await GetRawResponse(request).ConfigureAwait(false);
            }
        }

        public async Task<bool> DeleteSongFromPlaylist(string playlist, string songId, TokenInfo? token)
        {
            // A DELETE, so music_id is sent both in the signed query and in the form body.
            using (var request = InitRequest(HttpMethod.Delete, "/playlist/" + playlist + "/track", new Dictionary<string, string> { ["music_id"] = songId }, token))
            {
                return (await GetRawResponse(request).ConfigureAwait(false)).IsError;
            }
        }

        /// <summary>
        /// A PUT, so title, description and genre go both in the signed query and in the form body;
        /// the reply is discarded.
        /// </summary>
        public async Task UpdatePlaylist(string playlistId, string title, string description, string genre, TokenInfo? token)
        {
            string path = "/playlist/" + playlistId;
            var parameters = new Dictionary<string, string>
            {
                ["title"] = title,
                ["description"] = description,
                ["genre"] = genre,
            };

            using (var request = InitRequest(HttpMethod.Put, path, parameters, token))
            {
                await GetRawResponse(request).ConfigureAwait(false);
            }
        }
    }
}
