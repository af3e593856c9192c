/*
 * Connects to a Deezer account and maps its favourite tracks, albums, artists and playlists to
 * IxmeRen types. Initialize must run first: it completes an OAuth browser login through a local
 * listener, stores the token and creates the DeezerSession that every other method uses. The
 * listing methods page through favourites 25 at a time before converting them, and the remove and
 * delete methods unfavourite items by parsing the IxmeRen string ids back to long.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using E.Deezer;
using E.Deezer.Api;
using IxmeRen.Enum;
using Unosquare.Labs.EmbedIO;

namespace IxmeRen.Model.MusicService
{
    class DeezerModel : MusicServiceBase
    {
        public bool IsLogged = false;
        /// <summary>
        /// Static, so the last token obtained is shared by every DeezerModel instance.
        /// </summary>
        public static string token = string.Empty;
        public DeezerSession deezer = null;

        public override Task ViewSingleTrack(params object[] parameters)
        {
            // Checks the argument against each IxmeRen type in turn and opens the matching Deezer
            // web page in the default browser, using that item's Id.
            var ar = (parameters[0] as IxmeRenArtist);
            if (ar != null)
                Process.Start(@"https://www.deezer.com/artist/" + ar.Id);

            var al = (parameters[0] as IxmeRenAlbum);
            if (al != null)
                Process.Start(@"https://www.deezer.com/album/" + al.Id);

            var t = (parameters[0] as IxmeRenSimpleTrack);
            if (t != null)
                Process.Start(@"https://www.deezer.com/track/" + t.Id);

            var p = (parameters[0] as IxmeRenPlayList);
            if (p != null)
                Process.Start(@"https://www.deezer.com/playlist/" + p.Id);

            return Task.CompletedTask;
        }

        public override async Task SendAlbum(params object[] parameters)
        {
            // Takes the first item of the album search result and favourites the IAlbum it wraps.
            var album = ((IxmeRenAlbumSearchResult)parameters[0]).ResultItems.FirstOrDefault();
            var realAlbum = album.GetIncludedType<IAlbum>();

            await deezer.User.FavouriteAlbum(realAlbum);
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetAlbumTracks(string id)
        {
            // The id must be a numeric Deezer id; long.Parse throws on anything else.
            var trackList = await deezer.Albums.GetAlbumTracks(long.Parse(id));
            return trackList.Select(x => new IxmeRenSimpleTrack()
            {
                Id = x.Id.ToString(),
                Title = x.Title,
                Artist = x.Artist.Name,
                Album = x.AlbumName,
                Nested = x
            }).ToList();
        }

        public override async Task SendArtist(params object[] parameters)
        {
            var artist = ((IxmeRenArtistSearchResult)parameters[0]).ResultItems.FirstOrDefault();
            // Uses the wrapped service artist object, not the IxmeRen fields.
            var realArtist = artist.DeezerArtist;

            await deezer.User.FavouriteArtist(realArtist);
        }

        public override async Task<List<IxmeRenPlayList>> GetFavoritePlaylists()
        {
            var result = new List<IPlaylist>();
            var playlists = new List<IxmeRenPlayList>();

            int offset = 0;
            int limit = 25;
            IEnumerable<IPlaylist> arr;
            // Appends pages of 25 until a page comes back empty, so there is always one extra
            // request. For 30 playlists, offsets 0, 25 and 50 return 25, 5 and 0 items.
            do
            {
                arr = await deezer.User.GetFavouritePlaylists(deezer.CurrentUserId, CancellationToken.None, offset, limit);
                result.AddRange(arr);
                offset += limit;
            } while (arr != null && arr.Any());

            if (result != null)
            {
                foreach (var playlist in result)
                {
                    // Asks for as many tracks as the playlist reports, starting at offset 0.
                    var tracks = await playlist.Tracks(CancellationToken.None, 0, playlist.NumberOfTracks);
                    var item = IxmeRenPlayList.GetIxmeRenPlayList(playlist.Title, playlist.Id.ToString(), tracks.Select(x => new IxmeRenSimpleTrack(x.Id.ToString(), x.ArtistName, x.Title, x.Album.Title)).ToList(), DataSource.Deezer, playlist);
                    playlists.Add(item);
                }
            }

            return playlists;
        }

        public override async Task<LoginNavigationState> Initialize(params object[] parameters)
        {
            WebServer http = WebServer.Create("http://127.0.0.1:9454/");
            http.Listener.Start();

            Process.Start("https://connect.deezer.com/oauth/auth.php?app_id=YOUR_DEEZER_APP_ID&redirect_uri=http://127.0.0.1:9454/&perms=basic_access,manage_library,delete_library");
            // Waits for exactly one request, the redirect back from Deezer.
            IHttpContext s = await http.Listener.GetContextAsync();

            var response = s.Response;
            // Tells the user to return to the app, and the page refreshes to another site after 10
            // seconds.
            string responseString = string.Format("<html><head><meta http-equiv='refresh' content='10;url=https://google.com'></head><body>Please return to the app.</body></html>");
            var buffer = Encoding.UTF8.GetBytes(responseString);

            response.ContentLength64 = buffer.Length;
            var responseOutput = response.OutputStream;
            // The write is not awaited. Once it finishes, the continuation closes the stream and
            // stops the listener, while the code exchange below carries on.
            responseOutput.WriteAsync(buffer, 0, buffer.Length).ContinueWith((task) =>
            {
                responseOutput.Close();
                http.Listener.Stop();
            });

            var codeR = s.Request.QueryString.Get("code");

            HttpClient client = new HttpClient();
            // Exchanges the one-time code for an access token. A non-success status throws at
            // EnsureSuccessStatusCode.
            var uri = new Uri("https://connect.deezer.com/oauth/access_token.php?app_id=YOUR_DEEZER_APP_ID&secret=YOUR_DEEZER_APP_SECRET&code=" + codeR);
            var resp = await client.GetAsync(uri);

            resp.EnsureSuccessStatusCode();
            // The reply is form encoded. For example, "access_token=abc&expires=3600" gives group
            // 1 "abc", the text between the first "=" and the following "&".
            var result = await resp.Content.ReadAsStringAsync();

            // Extract token

            token = Regex.Match(result, @".+=(.+)&.+").Groups[1].Value;

            deezer = new DeezerSession(new HttpClientHandler());
            // IsLogged follows the result of this login, and IsAuthenticated returns it.
            var logged = await deezer.Login(token, CancellationToken.None);

            if (logged)
            {
                IsLogged = true;
                return LoginNavigationState.Done;
            }
            else
            {
                IsLogged = false;
                return LoginNavigationState.LoginError;
            }
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            var result = new List<ITrack>();

            int offset = 0;
            int limit = 25;
            IEnumerable<ITrack> arr;
            do
            {
                arr = await deezer.User.GetFavouriteTracks(deezer.CurrentUserId, CancellationToken.None, offset, limit);
                result.AddRange(arr);
                offset += limit;
            } while (arr != null && arr.Any());

            // Unlike the playlist methods, each ITrack is passed whole to the IxmeRenSimpleTrack
            // constructor.
            return result.Select(x => new IxmeRenSimpleTrack(x)).ToList();
        }

        /// <summary>
        /// Reads the same favourite playlists as GetFavoritePlaylists, but formats ids with the
        /// invariant culture and fills Duration.
        /// </summary>
        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var result = new List<IPlaylist>();
            var playlists = new List<IxmeRenPlayList>();

            int offset = 0;
            int limit = 25;
            IEnumerable<IPlaylist> arr;
            do
            {
                arr = await deezer.User.GetFavouritePlaylists(deezer.CurrentUserId, CancellationToken.None, offset, limit);
                result.AddRange(arr);
                offset += limit;
            } while (arr != null && arr.Any());

            if (result != null)
            {
                foreach (var playlist in result)
                {
                    var tracks = await playlist.Tracks(CancellationToken.None, 0, playlist.NumberOfTracks).ConfigureAwait(false);
                    // Duration is in seconds and is shown as mm:ss, so 245 becomes "04:05".
                    // Minutes excludes whole hours, so 3725 gives "02:05".
                    var item = IxmeRenPlayList.GetIxmeRenPlayList(playlist.Title, playlist.Id.ToString(CultureInfo.InvariantCulture), tracks.Select(x => new IxmeRenSimpleTrack(x.Id.ToString(CultureInfo.InvariantCulture), x.ArtistName, x.Title, x.Album.Title) { Duration = string.Format("{0:D2}:{1:D2}", TimeSpan.FromSeconds(double.Parse(x.Duration.ToString())).Minutes, TimeSpan.FromSeconds(double.Parse(x.Duration.ToString())).Seconds) }).ToList(), DataSource.Deezer, playlist);
                    playlists.Add(item);
                }
            }

            return playlists;
        }

        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            // Search hits are fetched again by id, all at once. Task.WhenAll keeps the search
            // order in the returned list of full tracks.
            var arr = (await deezer.Search.FindTracks(ixmeRenSimpleTrack)).Select(x => deezer.Tracks.GetById(x.Id));

            var result = await Task.WhenAll(arr);
            return result.ToList();
        }

        public override async Task<object> SearchAlbum(string sCriteria)
        {
            // Returns the library's album results without converting them to IxmeRen types.
            var a = await deezer.Search.FindAlbums(sCriteria).ConfigureAwait(false);

            return a;
        }

        public override async Task RemoveTracks(IxmeRenPlayList playList, List<IxmeRenSimpleTrack> track)
        {
            foreach (var item in track)
            {
                // Unfavourites each track one after another, which removes it from the user's
                // favourite tracks.
                await deezer.User.UnfavouriteTrack(long.Parse(item.Id));
            }
        }

        public override async Task RemoveTrack(IxmeRenPlayList playList, IxmeRenSimpleTrack track)
        {
            await deezer.User.UnfavouriteTrack(long.Parse(track.Id, CultureInfo.InvariantCulture)).ConfigureAwait(false);
        }

        public override bool IsAuthenticated()
        {
            return IsLogged;
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            var albums = new List<IxmeRenAlbum>();
            var result = new List<IAlbum>();

            int offset = 0;
            int limit = 25;
            IEnumerable<IAlbum> arr;
            do
            {
                arr = await deezer.User.GetFavouriteAlbums(deezer.CurrentUserId, CancellationToken.None, offset, limit);
                result.AddRange(arr);
                offset += limit;
            } while (arr != null && arr.Any());

            foreach (var item in result)
            {
                // Each album's tracks are fetched separately, and each track is labelled with the
                // album title.
                var tracks = await item.GetTracks();
                albums.Add(new IxmeRenAlbum(item.Title, item.Artist.Name, item.Id.ToString(), tracks.Select(x => new IxmeRenSimpleTrack(x.Id.ToString(), x.Artist.Name, x.Title, item.Title)).ToList()));
            }

            return albums;
        }

        public override async Task RemovePlaylist(IxmeRenItemBase playList)
        {
            // The item must be an IxmeRenPlayList with a numeric Id.
            await deezer.User.UnfavouritePlaylist(long.Parse((playList as IxmeRenPlayList).Id));
        }

        public override async Task DeleteAlbum(params object[] parameters)
        {
            await deezer.User.UnfavouriteAlbum(long.Parse((parameters[0] as IxmeRenAlbum).Id));
        }

        public override async Task DeleteArtist(params object[] parameters)
        {
            await deezer.User.UnfavouriteArtist(long.Parse((parameters[0] as IxmeRenArtist).Id));
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            var result = new List<IArtist>();

            int offset = 0;
            int limit = 25;
            IEnumerable<IArtist> arr;
            do
            {
                arr = await deezer.User.GetFavouriteArtists(deezer.CurrentUserId, CancellationToken.None, offset, limit);
                result.AddRange(arr);
                offset += limit;
            } while (arr != null && arr.Any());

            // Artists are returned with empty track lists and an empty final argument.
            return result.Select(x => IxmeRenArtist.GetIxmeRenArtist(x.Name, x.Id.ToString(CultureInfo.InvariantCulture), new List<IxmeRenSimpleTrack>(), DataSource.Deezer, "")).ToList();
        }
    }
}
