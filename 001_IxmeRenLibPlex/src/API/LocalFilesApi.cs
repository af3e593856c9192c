/*
 * Wraps HTTP calls to a media server on behalf of the current user. It finds reachable servers,
 * reads music libraries (albums, artists and tracks), and creates, edits, fills and deletes audio
 * playlists. Most public methods resolve CurrentServer and an alive connection, then build a
 * parameter dictionary carrying an access token. They send it through Request.Request and
 * deserialize the JSON into root models, stamping each entry with the server's ClientIdentifier.
 * Two caches are shared state: playlists, rebuilt by GetLocalPlaylists and read by
 * GetTracksInLocalPlaylist, and a track list filled by FetchLocalTracksFromCurrentServer and
 * searched by SearchLocalTrackByPathAsync. A path search therefore only sees tracks fetched
 * beforehand, and LogOut empties both caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Exceptions;
using IxmeRen.Lib.Plex.Extensions;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.Base;
using IxmeRen.Lib.Plex.Models.LibrarySectionModels;
using IxmeRen.Lib.Plex.Models.LocalArtistModels;
using IxmeRen.Lib.Plex.Models.LocalTrackModels;
using IxmeRen.Lib.Plex.Models.PlaylistModels;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Lib.Plex.Models.SectionModels;
using IxmeRen.Lib.Plex.Models.TrackModels;
using IxmeRen.Lib.Plex.Models.UserModels;
using IxmeRen.Lib.Plex.Request;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.Shared.Tasks;
using RestSharp;
using Connection = IxmeRen.Lib.Plex.Models.ResourceModels.Connection;

namespace IxmeRen.Lib.Plex.API
{
    public sealed partial class LocalFilesApi : ApiBase
    {
        /// <summary>
        /// Each FetchLocalTracksFromCurrentServer call appends to this list and nothing removes
        /// duplicates; only LogOut clears it. SearchLocalTrackByPathAsync scans it in order and
        /// returns the first match.
        /// </summary>
        private readonly List<LocalTrack> _localTracks = new();
        /// <summary>
        /// Keyed by playlist Key plus server ClientIdentifier, so equal keys from two servers stay
        /// distinct. GetLocalPlaylists rebuilds it and GetTracksInLocalPlaylist reads it to skip
        /// requests for playlists known to be empty.
        /// </summary>
        private readonly Dictionary<MediaItemIdentifier, Playlist> _playlistByKey = new();

        /// <summary>
        /// Runs batches of tasks for the album, rating and server-probe paths; the callback given
        /// here logs any exception passed to it.
        /// </summary>
        private readonly TasksHandler _tasksHandler = new(e =>
        {
            IxmeRenLogger.Logger.LogException(e);
        });

        public LocalFilesApi(UserContainer container) : base(container)
        {
        }

        #region CreatePlaylist

        /// <summary>
        /// With more than 8000 tracks, the playlist is created from the first 8000 and the
        /// remainder is appended by AddItemToPlaylist, which chunks again by 8000. For example,
        /// 20000 tracks give one create with 8000, then appends of 8000 and 4000. Failures in
        /// create are wrapped in PlexCreatePlaylistException with the server, name and total count;
        /// append chunk failures are logged inside AddItemToPlaylist and never reach this catch.
        /// </summary>
        public async Task<Playlist> CreatePlaylist(string playlistName, List<LocalTrack> tracks)
        {
            var server = CurrentServer;
            // Server and connection are read once, so every request and the wrapped exception
            // refer to the same server even if CurrentServer changes meanwhile.
            var connection = ServerConnectionProvider.GetAliveConnection(server);
            
            try
            {
                var result = await CreatePlaylistInternal(server, connection, playlistName, tracks.Take(8000).ToList());

                if (tracks.Count > 8000)
                    await AddItemToPlaylist(result, tracks.Skip(8000).ToList());

                return result;
            }
            catch (Exception e)
            {
                throw new PlexCreatePlaylistException(server, playlistName, tracks.Count, e);
            }
        }

        /// <summary>
        /// Posts form parameters to the playlists endpoint: uri packs every track's metadata key
        /// into one value, smart is 0 and type is audio. The first playlist in the response is
        /// taken as the created one; First throws when the list is empty, and CreatePlaylist wraps
        /// that.
        /// </summary>
        private async Task<Playlist> CreatePlaylistInternal(Resources server, Connection connection, string title, List<LocalTrack> tracks)
        {
            var uri = CreateUriQueryParameter(server, tracks);

            var parameters = new Dictionary<string, string>
            {
                {"uri", uri},
                {"title", title},
                {"smart", "0"},
                {"type", "audio"},
                {"X-Plex-Token", server.AccessToken}
            };

            var response = await Request.Request.PostAsync(EndPoints.PlaylistsEndpoint(connection), parameters);
            var result = JsonSerializer.Deserialize<RootPlaylists>(response).MediaContainer.Playlist.First();
            // Stamped so later context lookups and the playlist cache, which key on
            // ClientIdentifier, can find this playlist.
            result.ClientIdentifier = server.ClientIdentifier!;
            return result;
        }

        #endregion

        #region DeletePlaylist

        /// <summary>
        /// The request goes to the current server's alive connection; the playlist's own
        /// ClientIdentifier only becomes part of the identifier. The playlist must therefore live
        /// on CurrentServer.
        /// </summary>
        public async Task DeletePlaylist(Playlist playlist)
        {
            var context = GetResourcesContext(playlist);
            var parameters = context.GetAuthorizationParameters();

            await Request.Request.DeleteAsync(EndPoints.PlaylistEndpoint(context.Connection, context.PlaylistIdentifier), parameters);
        }

        /// <summary>
        /// Sends one DELETE per track key, awaited one after another and reusing one parameter
        /// dictionary. A failure stops the loop, leaving earlier removals in place, and an empty
        /// sequence sends nothing.
        /// </summary>
        public async Task RemoveItemFromPlaylist(Playlist playlist, IEnumerable<string> trackKeys)
        {
            var updateContext = GetResourcesContext(playlist);
            var parameters = updateContext.GetAuthorizationParameters();

            foreach (var trackKey in trackKeys)
            {
                await Request.Request.DeleteAsync(EndPoints.PlaylistTrackEndpoint(updateContext.Connection, updateContext.PlaylistIdentifier.Key, trackKey),
                    parameters);
            }
        }
        
        #endregion

        #region UpdatePlaylist

        /// <summary>
        /// The raw image bytes form the request body, while the token and client identifier travel
        /// in the dictionary passed as headers. The target is the posters endpoint for the
        /// playlist's clean metadata key.
        /// </summary>
        public async Task UpdatePlaylistCover(Playlist playlist, byte[] imageBytes)
        {
            var context = GetResourcesContext(playlist);
            var headers = new Dictionary<string, string>
            {
                {"X-Plex-Token", context.Server.AccessToken},
                {"X-Plex-Client-Identifier", context.Server.ClientIdentifier}
            };

            await Request.Request.PostWithBytesBodyAsync(EndPoints.PostersEndpoint(context.Connection, context.PlaylistIdentifier.GetCleanMetadataKey()), headers, imageBytes);
        }
        
        /// <summary>
        /// summary is always sent, even when empty; title is added only when a non-null value is
        /// given.
        /// </summary>
        public async Task UpdatePlaylist(Playlist playlist, string description, string? title = null)
        {
            var context = GetResourcesContext(playlist);
            var parameters = new Dictionary<string, string>
            {
                {"summary", description},
                {"X-Plex-Token", context.Server.AccessToken},
                {"X-Plex-Client-Identifier", context.Server.ClientIdentifier}
            };

            if(title != null)
                parameters.Add("title", title);

            await Request.Request.PutAsync(EndPoints.PlaylistEndpoint(context.Connection, context.PlaylistIdentifier), parameters);
        }

        #endregion
        
        #region GetPlaylistContent

        /// <summary>
        /// The cache is cleared before the request, so it stays empty if fetching throws. A later
        /// playlist with the same Key and ClientIdentifier overwrites an earlier one.
        /// </summary>
        public async Task<List<Playlist>> GetLocalPlaylists()
        {
            _playlistByKey.Clear();
            
            var server = CurrentServer;
            var connection = ServerConnectionProvider.GetAliveConnection(server);
            var playlists = await GetPlaylistsFromServer(server, connection);
            foreach (var playlist in playlists) 
                _playlistByKey[new MediaItemIdentifier(playlist.Key, playlist.ClientIdentifier)] = playlist;
            
            return playlists;
        }

        /// <summary>
        /// Skips the request only when the cached playlist has LeafCount exactly 0; uncached
        /// playlists and a null LeafCount still query the server. Any exception is logged and
        /// yields an empty list, so a failure looks the same as an empty playlist.
        /// </summary>
        public async Task<List<Track>> GetTracksInLocalPlaylist(Playlist playlist)
        {
            try
            {
                var updateContext = GetResourcesContext(playlist);

                if (_playlistByKey.TryGetValue(new MediaItemIdentifier(playlist.Key, playlist.ClientIdentifier), out var cachedPlaylist)
                    && cachedPlaylist.LeafCount is 0)
                    return new List<Track>();

                var parameters = new Dictionary<string, string>();
                // The playlist's Key is used directly as the path appended to the connection URI;
                // GetInLibrary adds the token to the empty parameter set.
                var serverTracks = (await GetInLibrary<RootTracks>(updateContext.Server, updateContext.Connection, playlist.Key, parameters));
                var result = serverTracks.MediaContainer.Track;
                result.SetClientIdentifier(playlist.ClientIdentifier);
                return result;
            }
            catch (Exception e)
            {
                IxmeRenLogger.Logger.LogException(e);
                return new List<Track>();
            }
        }

        /// <summary>
        /// Lists all playlists filtered to audio and stamps each with this server's
        /// ClientIdentifier; errors propagate to the caller.
        /// </summary>
        public async Task<List<Playlist>> GetPlaylistsFromServer(Resources server, Connection connection)
        {
            var parameters = new Dictionary<string, string>
            {
                {"playlistType", "audio"}
            };

            var result = (await GetInLibrary<RootPlaylists>(server, connection, "/playlists/all", parameters)).MediaContainer.Playlist;
            result.SetClientIdentifier(server.ClientIdentifier);
            return result;
        }

        #endregion

        #region PlaylistItems

        /// <summary>
        /// Splits tracks into chunks of 8000 and sends one PUT per chunk to the playlist items
        /// endpoint, with that chunk's keys in uri and authorization passed as headers. Chunks go
        /// in order; a failed chunk is logged and the next is still tried, so partial additions are
        /// possible and nothing is thrown.
        /// </summary>
        public async Task AddItemToPlaylist(Playlist playlist, List<LocalTrack> tracks)
        {
            var updateContext = GetResourcesContext(playlist);
            var tracksArray = tracks.SplitList(8000);
            var headers = updateContext.GetAuthorizationParameters();
            var endpoint = EndPoints.PlaylistItemsEndpoint(updateContext.Connection, updateContext.PlaylistIdentifier.Key);
            foreach (var item in tracksArray)
            {
                try
                {

                    var parameters = new Dictionary<string, string>
                    {
                        {"uri", CreateUriQueryParameter(updateContext.Server, item)}
                    };

                    await Request.Request.PutAsync(endpoint, parameters, headers: headers);
                }
                catch (Exception e)
                {
                    IxmeRenLogger.Logger.LogException(e);
                }
            }
        }

        #endregion

        #region Albums

        /// <summary>
        /// For each music library, reads the section metadata and takes the key of the "album"
        /// type, then lists that library's albums. Tracks for each album are then fetched in
        /// concurrent batches. Albums left without tracks are dropped. A failing library is logged
        /// and skipped, while a failure fetching the library list ends the loop; either way the
        /// albums gathered so far are returned.
        /// </summary>
        public async Task<List<LibraryItems>> GetLocalAlbums()
        {
            var server = CurrentServer;
            var connection = ServerConnectionProvider.GetAliveConnection(server);
            var result = new List<LibraryItems>();

            try
            {
                var response = await GetServerContent(server, connection);
                if (response == null)
                    return result;

                foreach (var library in response.GetMusicLibraries())
                    try
                    {
                        var section = await GetLibrarySection(connection, library?.Key, server);
                        var key = section?.Types.FirstOrDefault(t => t.Type == "album")?.Key;

                        var items = await GetLocalAlbumsInternal(server, connection, key);

                        // Batches cap concurrent album-track requests at 200; for example, 450
                        // albums run as 200, 200, then 50.
                        var array = items.SplitList(200);
                        // i runs across all batches and pairs each result with items[i]. This
                        // relies on HandleTasks returning results in task order, one per task, so
                        // each track list lands on the album it was fetched for.
                        var i = 0;
                        foreach (var list in array)
                        {
                            var tasks = list.Select(x => GetTracksInLocalAlbum(server, connection, x?.Key));
                            var tracksArray = await _tasksHandler.HandleTasks(tasks);
                            foreach (var tracks in tracksArray)
                            {
                                items[i].Tracks = tracks;
                                items[i].ServerName = server.Name;
                                i++;
                            }
                        }

                        // Drops albums whose track list came back empty, including those whose
                        // request returned nothing.
                        result.AddRange(items.Where(x => x.Tracks.Count != 0));
                    }
                    catch (Exception e)
                    {
                        IxmeRenLogger.Logger.LogException(e);
                    }
            }
            catch (Exception e)
            {
                IxmeRenLogger.Logger.LogException(e);
            }

            return result;
        }

        /// <summary>
        /// When the response is empty, GetInLibrary returns a fresh T whose MediaContainer is null;
        /// the null-conditional chain turns that into an empty list.
        /// </summary>
        private async Task<List<LibraryItems>> GetLocalAlbumsInternal(Resources server, Connection url, string key)
        {
            var result = (await GetInLibrary<RootLibrarySection>(server, url, key,
                    new Dictionary<string, string>()))?.MediaContainer?.Metadata;

            if (result == null)
                return new List<LibraryItems>();

            result.SetClientIdentifier(server.ClientIdentifier);
            return result;
        }

        /// <summary>
        /// Same pattern as the album list, applied to one album's key; a null result becomes an
        /// empty list.
        /// </summary>
        private async Task<List<LocalTrack>> GetTracksInLocalAlbum(Resources server, Connection url, string key)
        {
            var result = (await GetInLibrary<RootLocalTracks>(server, url, key,
                new Dictionary<string, string>()))?.MediaContainer?.Metadata;
            
            if (result == null)
                return new List<LocalTrack>();

            result.SetClientIdentifier(server.ClientIdentifier);
            return result;
        }

        #endregion

        #region Artists

        /// <summary>
        /// Same library walk as GetLocalAlbums but with the "artist" type key and no per-artist
        /// follow-up requests. Per-library errors are logged and the rest continue.
        /// </summary>
        public async Task<List<LocalArtist>> GetLocalArtists()
        {
            var server = CurrentServer;
            var connection = ServerConnectionProvider.GetAliveConnection(server);
            var result = new List<LocalArtist>();

            try
            {
                var response = await GetServerContent(server, connection);
                if (response == null)
                    return result;

                foreach (var library in response.GetMusicLibraries())
                    try
                    {
                        var section = await GetLibrarySection(connection, library.Key, server);
                        var key = section?.Types.FirstOrDefault(t => t.Type == "artist")?.Key;

                        result.AddRange(await GetLocalArtistsInternal(server, connection, key) ?? new List<LocalArtist>());
                    }
                    catch (Exception e)
                    {
                        IxmeRenLogger.Logger.LogException(e);
                    }
            }
            catch (Exception e)
            {
                IxmeRenLogger.Logger.LogException(e);
            }

            return result;
        }

        /// <summary>
        /// Fetches artists under the given section key; an empty response or a missing container
        /// yields an empty list.
        /// </summary>
        private async Task<List<LocalArtist>> GetLocalArtistsInternal(Resources server, Connection url, string key)
        {
            var result = (await GetInLibrary<RootLocalArtists>(server, url, key,
                    new Dictionary<string, string>()))?.MediaContainer?.Metadata;

            if (result == null)
                return new List<LocalArtist>();

            result.SetClientIdentifier(server.ClientIdentifier);
            return result;
        }
        #endregion

        #region Tracks

        /// <summary>
        /// Errors from the argument checks or the library listing are logged and turned into an
        /// empty list here.
        /// </summary>
        public async Task<IEnumerable<LocalTrack>> GetLocalTracks()
        {
            var server = CurrentServer;
            var connection = ServerConnectionProvider.GetAliveConnection(server);

            try
            {
                return await GetLocalTracksFromServer(server, connection);
            }
            catch (Exception e)
            {
                IxmeRenLogger.Logger.LogException(e);
                return new List<LocalTrack>();
            }
        }

        /// <summary>
        /// Both arguments are checked before any request, since CurrentServer or GetAliveConnection
        /// may supply null. Libraries with no "track" type key are skipped, and per-library
        /// failures are logged so the others still contribute.
        /// </summary>
        private async Task<IEnumerable<LocalTrack>> GetLocalTracksFromServer(Resources? server, Connection? connection)
        {
            if (server == null)
                throw new ArgumentNullException(nameof(server));

            if (connection == null)
                throw new ArgumentNullException(nameof(connection));
            
            var result = new List<LocalTrack>();

            var response = await GetServerContent(server, connection);
            if (response == null)
                return result;

            foreach (var library in response.GetMusicLibraries())
            {
                try
                {
                    var section = await GetLibrarySection(connection, library.Key, server);
                    var key = section?.Types.FirstOrDefault(t => t.Type == "track")?.Key;
                    if(key == null)
                        continue;

                    var tracks = await GetLocalTracksInternal(server, connection, key);
                    tracks.Metadata.SetClientIdentifier(server.ClientIdentifier);
                    result.AddRange(tracks.Metadata);
                }
                catch (Exception e)
                {
                    IxmeRenLogger.Logger.LogException(e);
                }
            }

            return result;
        }

        /// <summary>
        /// Appends rather than replaces, so calling it twice doubles the cached entries. Exceptions
        /// from GetLocalTracksFromServer propagate here, unlike in GetLocalTracks.
        /// </summary>
        public async Task FetchLocalTracksFromCurrentServer()
        {
            var currentServer = CurrentServer;
            var connection = ServerConnectionProvider.GetAliveConnection(currentServer);
            var localTracksFromServer = await GetLocalTracksFromServer(currentServer, connection);
            _localTracks.AddRange(localTracksFromServer);
        }

        /// <summary>
        /// These flags are passed as the parameters argument of GetInLibrary, which adds the token.
        /// A null result yields null instead of a container.
        /// </summary>
        private async Task<TracksContainer> GetLocalTracksInternal(Resources server, Connection url, string key)
        {
            var headers = new Dictionary<string, string>
            {
                {"includeCollections", "1"},
                {"includeExternalMedia", "1"},
                {"includeAdvanced", "1"},
                {"includeMeta", "1"}
            };

            var result = await GetInLibrary<RootLocalTracks>(server, url, key, headers);
            return result?.MediaContainer;
        }

        /// <summary>
        /// Reuses the batch path with a one-item list, so a single rating follows the same
        /// concurrency and error handling.
        /// </summary>
        public Task RateLocalTrack(RateItemModel item)
            => RateLocalTracks(new List<RateItemModel> { item });

        /// <summary>
        /// Starts one rating request per item against the current server's connection and awaits
        /// them together through _tasksHandler. An empty sequence starts no requests.
        /// </summary>
        public async Task RateLocalTracks(IEnumerable<RateItemModel> items)
        {
            var connection = ServerConnectionProvider.GetAliveConnection(CurrentServer);

            var tasks = new List<Task>();
            
            foreach (var item in items)
                tasks.Add(RateLocalTrackInternal(item, connection));

            await _tasksHandler.HandleTasks(tasks);
        }

        /// <summary>
        /// Concatenates the connection Uri with the rate endpoint. It authenticates with the user's
        /// AuthToken and the client identifier from EndPoints, not the server's access token. The
        /// rating goes through ToString.
        /// </summary>
        private Task RateLocalTrackInternal(RateItemModel model, Connection connection)
        {
            const string identifier = "com.plexapp.plugins.library";

            var url = $"{connection.Uri}{EndPoints.Resources.RateEndpoint}";
            var parameters = new Dictionary<string, string>
            {
                { "identifier", identifier },
                { "key", model.Identifier.RatingKey },
                { "rating", model.Rating.ToString() },
                { "X-Plex-Client-Identifier", EndPoints.Client },
                { "X-Plex-Token", CurrentUser.AuthToken }
            };

            return Request.Request.PutAsync(url, parameters);
        }

        /// <summary>
        /// The search runs synchronously and is wrapped in a completed task. Because the method is
        /// not async, LocalTrackNotFoundException is thrown directly at the call, not through the
        /// returned task. Tracks with a null Path are skipped, and the first match in cache order
        /// wins.
        /// </summary>
        public Task<LocalTrack> SearchLocalTrackByPathAsync(string path, bool isStrictMode)
        {
            // The source path is normalized once; each candidate path is normalized inside the
            // lambda on every comparison.
            var normalizedSourceTrackPath = PathHelper.NormalizePath(path);
            var isPathRelative = PathHelper.IsPathRelative(normalizedSourceTrackPath);
            return Task.FromResult(_localTracks.FirstOrDefault(x =>
            {
                if (x.Path == null) return false;

                var localTrackPath = PathHelper.NormalizePath(x.Path);

                // Non-strict compares only the folder and file pair of the normalized paths.
                // Strict with an absolute path compares the raw paths with AreEqual. Strict with a
                // relative path checks IsRelativeTo between the candidate and the source.
                return isStrictMode switch
                {
                    false => PathHelper.AreEqualByFolderFilePair(normalizedSourceTrackPath.Normalized, localTrackPath.Normalized),
                    true when !isPathRelative => PathHelper.AreEqual(x.Path, path),
                    true when isPathRelative => PathHelper.IsRelativeTo(localTrackPath, normalizedSourceTrackPath)
                };
            }) ?? throw new LocalTrackNotFoundException($"Track at {path} not found"));
        }
        #endregion

        #region Servers

        /// <summary>
        /// Uses the signed-in user's token to list and probe servers.
        /// </summary>
        public Task<List<Resources>> GetServerInResources() 
            => GetServerInResources(CurrentUser);

        /// <summary>
        /// Keeps servers with a non-empty AccessToken and probes each concurrently with
        /// IsAnyConnectionAlive. A server is kept only if its probe task did not fault and returned
        /// true. OnlineServerNotFoundException is thrown when none qualify, so callers never get an
        /// empty list.
        /// </summary>
        public async Task<List<Resources>> GetServerInResources(User user)
        {
            var serverInResources = (await GetAllManagedAccountServers(user)).Where(x => !string.IsNullOrEmpty(x.AccessToken));

            var aliveServers = new List<Resources>();
            var tasks = serverInResources.ToDictionary(key => key, value => 
                IsAnyConnectionAlive(value.Connections!, value.AccessToken!));

            await _tasksHandler.HandleTasks(tasks.Values);

            aliveServers.AddRange(tasks.Where(x => !x.Value.IsFaulted && x.Value.Result).Select(x => x.Key));
            
            if(aliveServers.Count == 0)
                throw new OnlineServerNotFoundException();
            
            return aliveServers;
        }

        /// <summary>
        /// Requests the account's resources with HTTPS and relay connections included. An empty
        /// response gives an empty list, and only entries whose Provides passes Check("server") are
        /// returned.
        /// </summary>
        public async Task<List<Resources>> GetAllManagedAccountServers(User user)
        {
            var parameters = new Dictionary<string, string>
            {
                {"includeHttps", "1"},
                {"includeRelay", "1"},
                {"X-Plex-Client-Identifier", EndPoints.Client},
                {"X-Plex-Token", user.AuthToken}
            };

            var response =
                await Request.Request.GetAsync(EndPoints.Resources.Get, parameters);
            var result = new List<Resources>();
            if (!string.IsNullOrEmpty(response))
                result = JsonSerializer.Deserialize<List<Resources>>(response);
            return result.Where(x => x.Provides.Check("server")).ToList();
        }

        /// <summary>
        /// Sends a GET to each connection URI with the token as a query parameter and a 5000 ms
        /// timeout. A connection counts as alive if its request did not fault and returned
        /// non-empty content. As a side effect, IsAlive is set on those Connection objects inside
        /// the server's Connections.
        /// </summary>
        private async Task<bool> IsAnyConnectionAlive(IEnumerable<Connection> urls, string accessToken)
        {
            var parameters = new Dictionary<string, string>
            {
                {"X-Plex-Token", accessToken}
            };

            var tasks = urls.ToDictionary(key => key,
                value => RestSharpRequest.ApiActionRaw(new RestRequest(value.Uri, Method.Get).WithQueryParameters(parameters).WithTimeout(5000)));

            await _tasksHandler.HandleTasks(tasks.Values);
            // Select is lazy; ToList forces it, so IsAlive is set on every responding connection,
            // not only the first one found.
            return tasks.Where(x => !x.Value.IsFaulted && !string.IsNullOrEmpty(x.Value.Result.Content)).Select(x =>
            {
                var (key, _) = x;
                key.IsAlive = true;
                return key;
            }).ToList().Count != 0;
        }

        /// <summary>
        /// Lists the library section directories. It returns null when the response is empty or has
        /// no container, which each caller checks before walking the libraries.
        /// </summary>
        private async Task<List<SectionsDirectory>> GetServerContent(Resources server, Connection url)
        {
            var result = await GetInLibrary<RootSections>(server, url,
                $"{EndPoints.Resources.GetLibrarySection}/all",
                new Dictionary<string, string>());
            return result?.MediaContainer?.Directory.ToList();
        }

        /// <summary>
        /// Re-runs the full alive-server probe on each call. An empty identifier raises
        /// ArgumentException and an unknown one raises ServerNotFoundException.
        /// </summary>
        private async Task<Resources> GetServerByClientIdentifier(string clientIdentifier)
        {
            if (string.IsNullOrEmpty(clientIdentifier))
            {
                throw new ArgumentException("Missing server identifier", nameof(clientIdentifier));
            }
            
            var servers = await GetServerInResources();

            var server = servers.FirstOrDefault(x => x.ClientIdentifier == clientIdentifier);

            if (server == null)
            {
                throw new ServerNotFoundException($"Server {clientIdentifier} doesn't exist");
            }

            return server;
        }

        #endregion

        #region Library

        /// <summary>
        /// Fetches "{GetLibrarySection}/{key}/all" with includeMeta set. The returned Meta holds
        /// the Types list that the album, artist and track paths search for their section keys.
        /// </summary>
        private async Task<Meta> GetLibrarySection(Connection url, string key, Resources server)
        {
            var parameters = new Dictionary<string, string>
            {
                {"includeMeta", "1"}
            };
            
            return (await GetInLibrary<RootLibrarySection>(server, url,
                $"{EndPoints.Resources.GetLibrarySection}/{key}/all",
                parameters))?.MediaContainer?.Meta;
        }

        /// <summary>
        /// Shared GET helper. TryAdd keeps a token the caller already supplied; otherwise it adds
        /// the server's token, or the user's when server is null. It modifies the caller's
        /// dictionary.
        /// </summary>
        private async Task<T> GetInLibrary<T>(Resources? server, Connection? url, string endPointPart,
            Dictionary<string, string> parameters) where T : new()
        {
            var libraryObject = new T();
            parameters.TryAdd("X-Plex-Token", server != null ? server.AccessToken : CurrentUser.AuthToken);
            var fullUrlString = url.Uri + endPointPart;
            var fullUrl = new Uri(fullUrlString);
            // Any query string embedded in endPointPart is split off: for "/x/all?sort=title" the
            // URL becomes ".../x/all" and sort=title is copied into parameters, overwriting a
            // same-named entry.
            fullUrlString = fullUrl.GetLeftPart(UriPartial.Path);
            var queryParams = HttpUtility.ParseQueryString(fullUrl.Query);
            foreach (var partQueryParam in queryParams.AllKeys)
                parameters[partQueryParam] = queryParams[partQueryParam];
            var response = await Request.Request.GetAsync(fullUrlString, parameters);
            // An empty response leaves the freshly constructed T, which is why callers null-check
            // MediaContainer.
            if (!string.IsNullOrEmpty(response))
                libraryObject = JsonSerializer.Deserialize<T>(response);

            return libraryObject;
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Pairs the playlist's Key, RatingKey and ClientIdentifier with the current server and its
        /// alive connection; every playlist edit and delete builds its request from this.
        /// </summary>
        private PlaylistUpdateContext GetResourcesContext(Playlist playlist)
        {
            var server = CurrentServer;
            var connection = ServerConnectionProvider.GetAliveConnection(server);

            return new PlaylistUpdateContext
            {
                PlaylistIdentifier = new LocalItemIdentifier(playlist.Key, playlist.RatingKey, playlist.ClientIdentifier),
                Server = server,
                Connection = connection
            };
        }

        /// <summary>
        /// Joins the clean metadata keys of all tracks with commas after the server's library
        /// metadata address; for example, three tracks give ".../k1,k2,k3". The string grows with
        /// the track count, and callers cap each list at 8000. Only the server's ClientIdentifier
        /// is used; each track's own identifier shapes its key.
        /// </summary>
        private static string CreateUriQueryParameter(Resources server, List<LocalTrack> trackIds)
        {
            var formattedMetadataKeys = trackIds.Select(x =>
                new LocalItemIdentifier(x.Key, x.RatingKey, x.ClientIdentifier).GetCleanMetadataKey());
            var joinedIds = string.Join(',', formattedMetadataKeys);
            return $"{EndPoints.LibraryMetadata(server.ClientIdentifier)}/{joinedIds}";
        }
        #endregion

        #region Logout

        /// <summary>
        /// Empties both caches, so path searches fail and playlist LeafCount shortcuts stop until
        /// tracks and playlists are fetched again.
        /// </summary>
        public void LogOut()
        {
            _localTracks.Clear();
            _playlistByKey.Clear();
        }

        #endregion
    }
}
