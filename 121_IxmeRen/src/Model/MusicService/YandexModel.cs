/*
 * Adapts a Yandex music API wrapper to the app's MusicServiceBase contract. Each override awaits a
 * call on the shared Api instance and maps the returned Yandex objects into IxmeRen playlist,
 * album, artist or track models tagged with DataSource.YandexMusic. AuthorizeAsync sets
 * IsAuthorized from the API's result, and Logout replaces Api with a fresh instance. Several
 * methods take untyped params arrays and cast elements by position, so callers must pass objects
 * of the expected types in the expected order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Enum;
using IxmeRen.Lib.Yandex;

namespace IxmeRen.Model.MusicService
{
    internal sealed class YandexModel : MusicServiceBase
    {
        // Fields, Properties

        public YandexApi Api { get; set; } = new YandexApi();

        // Public Methods

        public override async Task AuthorizeAsync(string login, string password)
        {
            // IsAuthorized simply mirrors the API result; because of ConfigureAwait(false), the
            // assignment may run off the caller's synchronization context.
            var result = await Api.AuthorizationAsync(login, password).ConfigureAwait(false);
            IsAuthorized = result;
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var items = new List<IxmeRenPlayList>();
            var response = await Api.GetPlaylistsAsync().ConfigureAwait(false);
            // A null response yields an empty list rather than an exception.
            if (response != null)
                foreach (var item in response)
                {
                    var tracks = IxmeRenPlayList.GetIxmeRenSimpleTracks(item.Tracks);
                    // The raw Yandex playlist is passed as the last argument, so the mapped
                    // playlist keeps its source object.
                    var playlist = IxmeRenPlayList.GetIxmeRenPlayList(item.Title, item.Uid, tracks, DataSource.YandexMusic, item);
                    items.Add(playlist);
                }

            return items;
        }

        public override async Task<object> GetAlbumByIdWithTracks(string id)
        {
            // The task is awaited first, so Result here is a member of the returned response
            // object, not a blocking Task.Result.
            var response = (await Api.GetAlbumWithTracksAsync(id).ConfigureAwait(false)).Result;

            // Artist names are joined with "&", so artists A and B give "A&B". Volumes are
            // flattened in order, so the tracks of the first volume come before those of the
            // second. A track's album title is that of its first album, or null if it has none.
            return new IxmeRenAlbum
            {
                Id = response.Id,
                Title = response.Title,
                Artist = string.Join("&", response.Artists.Select(x => x.Name)),
                AllTracks = response.Volumes.SelectMany(x => x).Select(x => new IxmeRenSimpleTrack
                {
                    Id = x.Id,
                    Title = x.Title,
                    Album = x.Albums.FirstOrDefault()?.Title,
                    Artist = string.Join("&", x.Artists.Select(a => a.Name))
                }).ToList()
            };
        }

        /// <summary>
        /// Not an override; applies the same mapping as GetPlaylists to the liked playlists.
        /// </summary>
        public async Task<List<IxmeRenPlayList>> GetLikedPlaylists()
        {
            var items = new List<IxmeRenPlayList>();
            var response = await Api.GetLikedPlaylistAsync().ConfigureAwait(false);
            if (response != null)
                foreach(var item in response)
                {
                    var tracks = IxmeRenPlayList.GetIxmeRenSimpleTracks(item.Tracks);
                    var playlist = IxmeRenPlayList.GetIxmeRenPlayList(item.Title, item.Uid, tracks, DataSource.YandexMusic, item);
                    items.Add(playlist);
                }

            return items;
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            var response = await Api.GetFavoriteTracksAsync().ConfigureAwait(false);
            // The response goes straight to the converter, with no null check here.
            return IxmeRenPlayList.GetIxmeRenSimpleTracks(response);
        }

        /// <summary>
        /// The parameters are ignored; this always returns the tracks of the playlist of the day.
        /// </summary>
        public override async Task<List<IxmeRenSimpleTrack>> GetTracks(params object[] parameters)
        {
            var response = await Api.GetPlaylistOfDayAsync().ConfigureAwait(false);
            return IxmeRenPlayList.GetIxmeRenSimpleTracks(response.Tracks);
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            var albumsItems = new List<IxmeRenAlbum>();
            var response = await Api.GetFavoriteAlbumAsync().ConfigureAwait(false);
            if (response != null)
                foreach (var album in response)
                {
                    // Only the first volume's tracks are taken, so later volumes of a multi-volume
                    // album are left out. The artist is the first artist's name, or null.
                    var tracks = IxmeRenPlayList.GetIxmeRenSimpleTracks(album.Volumes.FirstOrDefault());
                    var albumItem = IxmeRenAlbum.GetIxmeRenAlbum(album.Title, album.Artists.FirstOrDefault()?.Name, album.Id, tracks, DataSource.YandexMusic, album);
                    albumsItems.Add(albumItem);
                }

            return albumsItems;
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            var items = new List<IxmeRenArtist>();
            var response = await Api.GetFavoriteArtistAsync().ConfigureAwait(false);
            if (response != null)
                foreach (var item in response)
                    items.Add(IxmeRenArtist.GetIxmeRenArtist(item.Name, item.Id, new List<IxmeRenSimpleTrack>(), DataSource.YandexMusic, item));

            return items;
        }

        public override async Task<object> SearchTrack(string sCriteria)
        {
            // "#" is stripped from the query, so "C# Song" becomes "C Song". The raw API result is
            // returned as object.
            return await Api.SearchTrackAsync(sCriteria.Replace("#", "")).ConfigureAwait(false);
        }

        public override async Task<object> SearchAlbum(string sCriteria)
        {
            // Each result becomes an IxmeRenAlbum with only Id, Title and joined Artist set, and
            // no tracks.
            return (await Api.SearchAlbumAsync(sCriteria.Replace("#", "")).ConfigureAwait(false)).Select(a => new IxmeRenAlbum
            {
                Id = a.Id, Title = a.Title,
                Artist = string.Join("&", a.Artists.Select(x => x.Name))
            }).ToList();
        }

        public override async Task<IxmeRenArtistSearchResult> SearchArtist(IxmeRenArtist ixmeRenArtist)
        {
            var result = await Api.SearchArtistAsync(ixmeRenArtist.Title.Replace("#", "")).ConfigureAwait(false);

            return new IxmeRenArtistSearchResult(ixmeRenArtist, result);
        }

        public override async Task AddTrackToFavorites(params object[] parameters)
        {
            // For each search result, only the Yandex id of the first result item is saved.
            // Results with no items or no Yandex match are skipped, and saves run one at a time.
            var trackSearchResults = parameters[0] as List<IxmeRenTrackSearchResult>;
            foreach(var ixmeRenTrackSearchResult in trackSearchResults)
            {
                var trackId = ixmeRenTrackSearchResult.ResultItems?.FirstOrDefault()?.YandexItemIxmeRenSearchResult?.Id;
                if (trackId != null)
                {
                    await Api.SaveTrackAsync(trackId).ConfigureAwait(false);
                }
            }

        }

        public override async Task<object> CreatePlaylist(params object[] parameters)
        {
            // parameters[0] is the playlist title; "as" gives null if it is not a string.
            return await Api.CreatePlaylistAsync(parameters[0] as string).ConfigureAwait(false);
        }

        public override Task SendPlaylist(params object[] parameters)
        {
            // Expects a YPlaylist at index 0 and tracks at index 1. The API task is returned
            // without awaiting it.
            return Api.AddToPlaylistAsync(parameters[0] as Yandex.Music.Api.Models.Playlist.YPlaylist, parameters[1] as IEnumerable<Yandex.Music.Api.Models.Track.YTrack>);
        }

        public override Task SendArtist(params object[] parameters)
        {
            // Uses the Yandex artist of the first result item; this is null if the result has no
            // items.
            var artist = (parameters[0] as IxmeRenArtistSearchResult).ResultItems?.FirstOrDefault()?.YandexArtist;
            return Api.AddArtistToFavoriteAsync(artist);
        }

        public override Task SendAlbum(params object[] parameters)
        {
            var ixmeRenAlbum = (parameters[0] as IxmeRenAlbumSearchResult).ResultItems?.FirstOrDefault();
            // A minimal YAlbum carrying only Id and Title is built from the first search result;
            // both are null if there is none.
            var album = new Yandex.Music.Api.Models.Album.YAlbum { Id = ixmeRenAlbum?.Id, Title = ixmeRenAlbum?.Title };
            return Api.AddAlbumToFavoriteAsync(album);
        }

        public override async Task Logout()
        {
            // The method contains no await, so it completes synchronously.
            Api = new YandexApi();
            IsAuthorized = false;
        }
    }
}
