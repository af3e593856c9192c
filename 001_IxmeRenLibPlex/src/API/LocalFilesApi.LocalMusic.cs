/*
 * Collects music albums, with their tracks, from every online Plex server on the user's account.
 * GetLocalMusic keeps the resources whose Presence is set and picks each server's first connection
 * that answers an OPTIONS request. It then walks that server's music sections, the items in each
 * section, the albums under each item and the tracks in each album. Every library read goes
 * through GetInLibrary, which adds the user's token and turns the JSON reply into a T, or returns
 * a new T when the reply is empty. GetServers separately reads the servers list as XML and maps it
 * through JSON.
 */
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.LibrarySectionModels;
using IxmeRen.Lib.Plex.Models.LocalTrackModels;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Lib.Plex.Models.SectionModels;
using IxmeRen.Lib.Plex.Models.ServerModels;
using IxmeRen.Lib.Plex.Models.UserModels;
using IxmeRen.Lib.Plex.Request;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace IxmeRen.Lib.Plex.API
{
    public sealed partial class LocalFilesApi
    {
        /// <summary>
        /// Read on every use, so each request carries the token of whatever CurrentUser holds at
        /// that moment.
        /// </summary>
        private User _currentUser => CurrentUser;

        /// <summary>
        /// Wraps the user in a UserContainer and hands it to the other constructor.
        /// </summary>
        public LocalFilesApi(User currentUser) : this(new UserContainer { User = currentUser })
        {
        }

        /// <summary>
        /// Returns a list of local albums with their tracks
        /// </summary>
        public async Task<List<LibraryItems>> GetLocalMusic()
        {
            var resources = await GetServerInResources();
            var activeResources = resources.Where(x => x.Presence).ToList();
            // Throws only when servers exist but none is online; an empty resource list just
            // yields an empty result.
            if (resources.Count > 0 && activeResources.Count == 0)
            {
                throw new KeyNotFoundException("None of your servers are online." + Environment.NewLine + "  Please start the server/servers and press the Reload button.");
            }
            var libraryAlbums = new List<LibraryItems>();
            foreach (var server in activeResources)
            {
                Connection connection;
                // Servers with no connections, or none that answers, are skipped without error.
                if (server.Connections.Count >= 1)
                {
                    if ((connection = await ConnectionsValidate(server.Connections)) != null)
                    {
                        var librarySection = await GetServerContent(connection);
                        foreach (var sectionsDirectory in librarySection)
                        {
                            // Each item's Key is used unchanged as the request path for that
                            // item's albums.
                            var libraryItems = await GetLibrarySection(connection, sectionsDirectory.Key);
                            foreach (var items in libraryItems)
                            {
                                var albums = await GetLocalAlbums(connection, items.Key);
                                // Track requests for all albums of one item run concurrently;
                                // Task.WhenAll keeps results in the order of albums, so index i
                                // below pairs each album with its own tracks.
                                var tracksInAlbum = await Task.WhenAll(albums.Select(x => GetTracksInLocalAlbum(connection, x.Key)));
                                for (int i = 0; i < albums.Count; i++)
                                {
                                    albums[i].Tracks = tracksInAlbum[i];
                                    albums[i].ServerName = server.Name;
                                }
                                // Albums that came back with no tracks are left out of the result.
                                libraryAlbums.AddRange(albums.Where(x => x.Tracks.Count != 0));
                            }
                        }
                    }
                }
            }

            return libraryAlbums;
        }

        /// <summary>
        ///  Returns a list of the servers assigned the user's Plex account
        /// </summary>
        public async Task<List<Server>> GetServers()
        {
            var postParameter = new Dictionary<string, string>()
            {
                {"X-Plex-Client-Identifier", EndPoints.Client },
                {"X-Plex-Token", _currentUser.AuthToken }
            };
            var serversResult = await Request.Request.GetAsync(EndPoints.Resources.GetServersXml, postParameter);
            var servers = new List<Server>();
            if (!string.IsNullOrEmpty(serversResult))
            {
                var doc = new XmlDocument();
                // With no resolver, the parser does not fetch external entities or DTDs referenced
                // by the response.
                doc.XmlResolver = null;
                doc.LoadXml(serversResult);
                // The XML is turned into JSON so the same Json.NET deserialization used elsewhere
                // can fill RootServers.
                var text = JsonConvert.SerializeXmlNode(doc);
                var rootSections = JsonConvert.DeserializeObject<RootServers>(text);
                servers = rootSections.MediaContainer.Server;
            }

            return servers;
        }
        #region Private methods
        private async Task<Connection> ConnectionsValidate(List<Connection> urls)
        {
            var parameters = new Dictionary<string, string>()
            {
                { "X-Plex-Token", _currentUser.AuthToken }
            };
            // If no connection answers, url stays a fresh Connection; when its Uri is empty, the
            // method returns null and the caller skips the server.
            var url = new Connection();
            for (int i = 0; i < urls.Count; i++)
            {
                // Connections are tried in list order, and the loop stops at the first that
                // succeeds.
                if (await Request.Request.OptionsAsync(urls[i].Uri, parameters))
                {
                    url = urls[i];
                    break;
                }
            }
            return string.IsNullOrEmpty(url.Uri) ? null : url;
        }

        private async Task<List<SectionsDirectory>> GetServerContent(Connection url)
        {
            // Only the first 200 sections are requested; this call does no paging.
            var parameters = new Dictionary<string, string>()
            {
                { "X-Plex-Container-Start", "0" },
                { "X-Plex-Container-Size", "200" },
                { "X-Plex-Client-Identifier", EndPoints.Client}
            };

            var rootSection = await GetInLibrary<RootSections>(url, $"{EndPoints.Resources.GetLibrarySection}/all", parameters);
            // Keeps only sections whose Agent matches the music provider, so other library types
            // are never walked.
            return rootSection.MediaContainer.Directory.Where(x => Contains.Check(x.Agent, EndPoints.Resources.MusicProvider)).ToList();
        }

        private async Task<List<LibraryItems>> GetLibrarySection(Connection url, string key)
        {
            var items = new List<LibraryItems>();
            List<LibraryItems> page;
            // Pages through the section, using the count collected so far as the start offset.
            // With 450 items the starts are 0, 200 and 400, and the short third page of 50 ends
            // the loop; with exactly 400, a third request returns nothing, Metadata is null, and
            // the empty page stops it.
            do
            {
                var parameters = new Dictionary<string, string>()
                {
                    { "X-Plex-Container-Start", items.Count.ToString() },
                    { "X-Plex-Container-Size", "200" }
                };
                var itemsRoot = await GetInLibrary<RootLibrarySection>(url, $"{EndPoints.Resources.GetLibrarySection}/{key}/all", parameters);
                page = itemsRoot.MediaContainer.Metadata ?? new List<LibraryItems>();
                items.AddRange(page);
            } while (page.Count == 200);
            return items;
        }

        private async Task<List<LibraryItems>> GetLocalAlbums(Connection url, string key)
        {
            // The key is a full path relative to the server Uri; the empty dictionary means only
            // the token is sent.
            var itemsRoot = await GetInLibrary<RootLibrarySection>(url, key, new Dictionary<string, string>());
            return itemsRoot.MediaContainer.Metadata;
        }

        private async Task<List<LocalTrack>> GetTracksInLocalAlbum(Connection url, string key)
        {
            var itemsRoot = await GetInLibrary<RootLocalTracks>(url, key, new Dictionary<string, string>());
            // A missing container or Metadata becomes an empty list, so the album is filtered out
            // later rather than failing.
            return itemsRoot.MediaContainer?.Metadata ?? new List<LocalTrack>();
        }

        private async Task<T> GetInLibrary<T>(Connection url, string endPointPart, Dictionary<string, string> parameters) where T : new()
        {
            // Adds the token to the caller's own dictionary unless one is already there.
            if (!parameters.ContainsKey("X-Plex-Token"))
            {
                parameters.Add("X-Plex-Token", _currentUser.AuthToken);
            }
            var libraryObject = new T();
            var result = await Request.Request.GetAsync($"{url.Uri}{endPointPart}", parameters);
            if (!string.IsNullOrEmpty(result))
            {
                libraryObject = JsonConvert.DeserializeObject<T>(result);
            }
            return libraryObject;
        }
        #endregion
    }
}
