/*
 * Adapts the Qobuz client to MusicServiceBase, reading favorite playlists, tracks, albums and
 * artists, searching, and writing favorites and playlists. Playlist and album tracks come embedded
 * in each item, so unlike the Napster adapter no per-item track request is made. Search methods
 * strip '#' from the query first. Writes take loosely typed parameter arrays whose casts decide
 * what callers must pass: an int playlist id, search-result objects, or strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Enum;
using IxmeRen.Lib.Qobuz;
using IxmeRen.Lib.Qobuz.Models.Playlist;

namespace IxmeRen.Model.MusicService
{
    internal class QobuzModel : MusicServiceBase
    {
        #region PROPERTIES
        /// <summary>
        /// Public field replaced by Logout with a new client.
        /// </summary>
        public QobuzAPI Api = new QobuzAPI();
        #endregion

        #region METHODES

        public override async Task AuthorizeAsync(string login, string password)
        {
            IsAuthorized = await Api.AuthorizationAsync(login, password).ConfigureAwait(false);
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var playlistItems = new List<IxmeRenPlayList>();

            List<GetPlayList> items = await Api.Favorite.Get.PlaylistsAsync().ConfigureAwait(false);
            if (items != null)
            {

                foreach (var pl in items)
                {
                    // Tracks come nested in each playlist and are wrapped one by one with the
                    // IxmeRenSimpleTrack constructor; the numeric playlist id is turned into a
                    // string.
                    List<IxmeRenSimpleTrack> tmpList = pl.Tracks.Items.Select(p => new IxmeRenSimpleTrack(p)).ToList();
                    IxmeRenPlayList playlist = IxmeRenPlayList.GetIxmeRenPlayList(pl.Name, pl.Id.ToString(), tmpList, DataSource.Qobuz, pl);
                    playlistItems.Add(playlist);
                }
            }

            return playlistItems;
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            // Converts the favorite tracks returned by the API in a single call.
            return IxmeRenPlayList.GetIxmeRenSimpleTracks(await Api.Favorite.Get.TrackAsync().ConfigureAwait(false));
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            var albumsItems = new List<IxmeRenAlbum>();

            var items = await Api.Favorite.Get.AlbumAsync().ConfigureAwait(false);

            if (items != null)
            {
                // The albums sit under items.Items, each carrying its own nested track list.
                foreach (var al in items.Items)
                {
                    var tmpList = al.Tracks.Items.Select(p => new IxmeRenSimpleTrack(p)).ToList();

                    IxmeRenAlbum album = IxmeRenAlbum.GetIxmeRenAlbum(al.Title, al.Artist.Name, al.Id, tmpList, DataSource.Qobuz, al);

                    albumsItems.Add(album);
                }
            }

            return albumsItems;
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            var artists = new List<IxmeRenArtist>();
            var items = await Api.Favorite.Get.ArtistsAsync().ConfigureAwait(false);

            if (items == null)
            {
                return artists;
            }

            foreach (var ar in items.Items)
            {
                // Artists are built with an empty track list; no tracks are fetched for them.
                artists.Add(IxmeRenArtist.GetIxmeRenArtist(ar.Name, ar.Id.ToString(), new List<IxmeRenSimpleTrack> { }, DataSource.Qobuz, ar));
            }

            return artists;
        }

        public override async Task<object> SearchTrack(string sCriteria)
        {
            return await Api.Search.TrackAsync(sCriteria.Replace("#", "")).ConfigureAwait(false); 
        }

        public override async Task<object> SearchAlbum(string sCriteria)
        {
            var albums = await Api.Search.AlbumAsync(sCriteria.Replace("#", "")).ConfigureAwait(false);
            // Maps search hits to bare IxmeRenAlbum objects carrying only id, title and artist
            // name.
            var d = albums.Items.Select(a => new IxmeRenAlbum()
            {
                Id = a.Id,
                Title = a.Title,
                Artist = a.Artist.Name
            }).ToList();
            return d;
        }

        public override async Task<IxmeRenArtistSearchResult> SearchArtist(IxmeRenArtist ixmeRenArtist)
        {
            var artists = await Api.Search.ArtistAsync(ixmeRenArtist.Title.Replace("#", "")).ConfigureAwait(false);
            // Pairs the queried artist with the raw Qobuz results so callers can match them.
            return new IxmeRenArtistSearchResult(ixmeRenArtist, artists);
        }

        public override async Task<object> CreatePlaylist(params object[] parameters)
        {
            // Only the first argument, the name, is used.
            var resp = await Api.Playlist.CreateAsync(parameters[0] as string).ConfigureAwait(false);
            
            return resp;
        }

        public override async Task AddTrackToFavorites(params object[] parameters)
        {
            var items = parameters[0] as List<IxmeRenTrackSearchResult>;
            var tracks = new List<string>();
            foreach (var item in items)
            {
                // Takes the Qobuz id of each result's first item; results without one are skipped,
                // and all ids go to the API in a single batch call.
                int? key = item.ResultItems?.FirstOrDefault()?.QobuzSearchResult?.Id;
                if (key != null)
                {
                    tracks.Add(key.ToString());
                }
            }
            await Api.Favorite.Add.TrackAsync(tracks).ConfigureAwait(false);
        }

        public override Task SendPlaylist(params object[] parameters)
        {
            // parameters[0] is unboxed with a direct cast, so it must be a boxed int; the second
            // argument is a string.
            return Api.Playlist.AddItemAsync((int)parameters[0], parameters[1] as string);
        }

        public override Task SendAlbum(params object[] parameters)
        {
            var albumResult = (IxmeRenAlbumSearchResult)parameters[0];
            var album = albumResult.ResultItems?.FirstOrDefault();
            // When there is no first result, the list holds a single null entry.
            var items = new List<string> { album?.Id };
            return Api.Favorite.Add.AlbumAsync(items);
        }

        public override Task SendArtist(params object[] parameters)
        {
            var artistResult = (IxmeRenArtistSearchResult)parameters[0];
            var artist = artistResult.ResultItems?.FirstOrDefault()?.QobuzArtist;
            // Same pattern as SendAlbum: only the first artist result is used, and a missing one
            // yields a single null id.
            var items = new List<string> { artist?.Id.ToString() };
            return Api.Favorite.Add.ArtistsAsync(items);
        }

        public override async Task ViewSingleTrack(params object[] parameters)
        {
            // Acts only when the argument is an IxmeRenAlbum whose Nested object is a Qobuz
            // AlbumEx, passing its Url to Process.Start; any other input does nothing.
            if (parameters[0] is IxmeRenAlbum album && album.Nested is Lib.Qobuz.Models.Album.AlbumEx alb)
            {
                System.Diagnostics.Process.Start(alb.Url);
            }
        }

        public override Task Logout()
        {
            Api = new QobuzAPI();
            IsAuthorized = false;
            return Task.CompletedTask;
        }
        #endregion
    }
}
