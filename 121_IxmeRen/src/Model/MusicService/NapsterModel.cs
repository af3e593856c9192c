/*
 * Adapts a NapsterApi client to the MusicServiceBase contract, turning each Napster list result
 * into IxmeRen playlists, albums, artists or simple tracks. AuthorizeAsync sets IsAuthorized from
 * the code exchange, and every read and write then goes through the same Api instance. Playlist,
 * album and artist reads make one extra track request per item, awaited one after another, so
 * their cost grows with the size of the user's library. Logout replaces the client rather than
 * clearing it, so any session state held by the old client goes with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Enum;
using IxmeRen.Lib.Napster;
using IxmeRen.Lib.Napster.Data.Models;
using IxmeRen.Lib.Napster.Common.Result;

namespace IxmeRen.Model.MusicService
{
    /// <summary>
    /// Napster adapter; every read maps Napster results into IxmeRen playlists, albums, artists
    /// and simple tracks tagged with DataSource.Napster.
    /// </summary>
    internal class NapsterModel : MusicServiceBase
    {
        #region PROPERTIES

        /// <summary>
        /// Public field rather than property; Logout assigns a new instance, so a caller still
        /// holding the earlier reference keeps talking to the old client.
        /// </summary>
        public NapsterApi Api = new NapsterApi();

        /// <summary>
        /// Reads through to whichever Api is current, so after Logout it reflects the fresh client.
        /// </summary>
        public string OAuthUrl => Api.Url;
        #endregion

        #region METHODES

        /// <summary>
        /// overrideData is not used; only the code reaches the API, and its boolean result becomes
        /// IsAuthorized.
        /// </summary>
        public override async Task AuthorizeAsync(string code, string overrideData)
        {
            IsAuthorized = await Api.AuthorizationAsync(code).ConfigureAwait(false);
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var playlistItems = new List<IxmeRenPlayList>();

            var items = await Api.Playlist.GetAsync().ConfigureAwait(false);

            // A null Data leaves the result empty instead of throwing.
            if (items.Data != null)
            {
                foreach (var pl in items.Data)
                {
                    // Fetches each playlist's tracks with its TrackCount as the size, awaited in
                    // turn; for example three playlists cost one list request plus three track
                    // requests.
                    var tmpList = IxmeRenPlayList.GetIxmeRenSimpleTracks((await Api.Track.GetFromPlayListAsync(pl.Id, pl.TrackCount, true).ConfigureAwait(false)).Data);
                    var playlist = IxmeRenPlayList.GetIxmeRenPlayList(pl.Name, pl.Id, tmpList, DataSource.Napster, pl);
                    playlistItems.Add(playlist);
                }
            }

            return playlistItems;
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            var albumsItems = new List<IxmeRenAlbum>();
            var items = await Api.Library.GetAlbumsAsync().ConfigureAwait(false);
            if (items.Data != null)
            {
                foreach (var al in items.Data)
                {
                    // Same per-item pattern as playlists: one awaited track request per album,
                    // sized by the album's TrackCount.
                    List<IxmeRenSimpleTrack> tmpList = IxmeRenPlayList.GetIxmeRenSimpleTracks((await Api.Track.GetFromAlbumsAsync(al.Id, al.TrackCount, true).ConfigureAwait(false)).Data);

                    IxmeRenAlbum album = IxmeRenAlbum.GetIxmeRenAlbum(al.Name, al.Artist, al.Id, tmpList, DataSource.Napster, al);

                    albumsItems.Add(album);
                }
            }

            return albumsItems;
        }

        /// <summary>
        /// Not an override, so it is only reachable through a NapsterModel reference; entries are
        /// mapped field by field rather than through GetIxmeRenSimpleTracks.
        /// </summary>
        public async Task<List<IxmeRenSimpleTrack>> GetHistoryTracks()
        {
            var simLib = new List<IxmeRenSimpleTrack>();
            var userTracks = await Api.Library.GetListeningHistoryAsync().ConfigureAwait(false);
            // Missing history data returns the empty list early.
            if (userTracks.Data == null)
            {
                return simLib;
            }

            foreach (var tr in userTracks.Data)
            {
                simLib.Add(new IxmeRenSimpleTrack
                {
                    Album = tr.AlbumName,
                    AlbumId = tr.AlbumId,
                    Artist = tr.ArtistName,
                    ArtistId = tr.ArtistId,
                    Title = tr.Name
                });
            }

            return simLib;
        }

        public override async Task<object> CreatePlaylist(params object[] parameters)
        {
            // Both arguments are cast with as, so a non-string argument reaches the API as null;
            // the raw response is returned untyped.
            var resp = await Api.Playlist.CreateAsync(parameters[0] as string, parameters[1] as string).ConfigureAwait(false);
            return resp;
        }

        public override Task SendPlaylist(params object[] parameters)
        {
            // Expects a playlist id string and a List<string> of track ids; the API task is
            // returned directly without awaiting here.
            return Api.Playlist.AddTracksAsync(parameters[0] as string, parameters[1] as List<string>);
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            var simLib = new List<IxmeRenSimpleTrack>();
            var userTracks = await Api.Track.GetFavoritesAsync().ConfigureAwait(false);
            if (userTracks.Data != null)
            {
                // Uses the same field mapping as GetHistoryTracks, so both lists carry album,
                // artist and title but no track id.
                simLib.AddRange(userTracks.Data.Select(tr => new IxmeRenSimpleTrack
                {
                    Album = tr.AlbumName,
                    AlbumId = tr.AlbumId,
                    Artist = tr.ArtistName,
                    ArtistId = tr.ArtistId,
                    Title = tr.Name
                }));
            }

            return simLib;
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            var artists = new List<IxmeRenArtist>();
            var items = await Api.Library.GetArtistsAsync().ConfigureAwait(false);
            if (items.Data != null)
            {
                // Each artist triggers its own GetFromArtistsAsync call inside the object
                // initializer, awaited one after another.
                foreach (var ar in items.Data)
                    artists.Add(new IxmeRenArtist
                    {
                        Id = ar.Id,
                        Title = ar.Name,
                        AllTracks = IxmeRenPlayList.GetIxmeRenSimpleTracks((await Api.Track.GetFromArtistsAsync(ar.Id, true).ConfigureAwait(false)).Data)
                    });
            }

            return artists;
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetTracks(params object[] parameters)
        {
            var simLib = new List<IxmeRenSimpleTrack>();
            // The parameters array is ignored; the whole library track list is fetched every time.
            DataResult<List<Track>> userTracks = await Api.Track.GetFromLibraryAsync(true).ConfigureAwait(false);
            if (userTracks.Data != null)
            {
                simLib.AddRange(userTracks.Data.Select(tr => new IxmeRenSimpleTrack
                {
                    Album = tr.AlbumName,
                    AlbumId = tr.AlbumId,
                    Artist = tr.ArtistName,
                    ArtistId = tr.ArtistId,
                    Title = tr.Name
                }));
            }

            return simLib;
        }

        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            var tracks = await Api.Track.GetByInfoAsync(ixmeRenSimpleTrack).ConfigureAwait(false);

            // Returns the raw Napster track data rather than IxmeRen types, so callers must know
            // its shape.
            return tracks.Data;
        }

        public override async Task Logout()
        {
            // There is no await in this method, so it completes synchronously; the new client
            // discards the authorized session.
            Api = new NapsterApi();
            IsAuthorized = false;
        }
        #endregion
    }
}
