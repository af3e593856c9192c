/*
 * Connects a Plex account to MusicServiceBase, covering Tidal-backed playlists, local server
 * music, favorites, search and playlist writes through one PlexApi. ClientIdentifier must be set
 * before AuthorizeAsync, which on success copies the Tidal subscription flag from the API.
 * GetPlaylists refuses to run without that flag, while GetLocalPlaylist does not check it. Logout
 * resets the client and both flags together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Enum;
using IxmeRen.Lib.Plex;

namespace IxmeRen.Model.MusicService
{
    public class PlexModel : MusicServiceBase
    {
        #region PROPERTIES

        /// <summary>
        /// Must be non-null before AuthorizeAsync, otherwise authorization fails without contacting
        /// the API.
        /// </summary>
        public string ClientIdentifier { get; set; }
        public PlexApi Api { get; set; } = new PlexApi();
        public bool IsTidalSubscription { get; set; }

        #endregion

        #region METHODES

        public override async Task AuthorizeAsync(string login, string password)
        {
            // The && short-circuits, so a null ClientIdentifier sets IsAuthorized to false and
            // skips the request.
            IsAuthorized = ClientIdentifier != null && await Api.AuthorizationAsync(login, password, ClientIdentifier).ConfigureAwait(false);
            if (IsAuthorized)
            {
                // Only updated on success; a failed login leaves whatever value was there before.
                IsTidalSubscription = Api.IsTidalSubscription;
            }
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            // Throws with the Texts message instead of returning an empty list.
            if (!IsTidalSubscription)
            { throw new Exception(Texts.TidalSubscription); }
            var playlistItems = new List<IxmeRenPlayList>();

            var items = await Api.Playlist.GetAsync().ConfigureAwait(false);
            if (items != null)
            {
                foreach (var pl in items)
                {
                    List<IxmeRenSimpleTrack> tmpList = IxmeRenPlayList.GetIxmeRenSimpleTracks(pl.Tracks);
                    IxmeRenPlayList playlist = IxmeRenPlayList.GetIxmeRenPlayList(pl.Title, pl.RatingKey, tmpList, DataSource.Plex, pl);
                    playlistItems.Add(playlist);
                }
            }

            return playlistItems;
        }

        /// <summary>
        /// Not an override; each entry is named with its server prefix, e.g. server "Home" and
        /// title "Rock" give "Home: Rock".
        /// </summary>
        public async Task<List<IxmeRenPlayList>> GetLocalPlaylist()
        {
            var playlistItems = new List<IxmeRenPlayList>();

            var items = await Api.LocalMusic.GetLocalMusic().ConfigureAwait(false);
            if (items != null)
            {
                foreach (var pl in items)
                {
                    List<IxmeRenSimpleTrack> tmpList = IxmeRenPlayList.GetIxmeRenSimpleTracks(pl.Tracks);
                    IxmeRenPlayList playlist = IxmeRenPlayList.GetIxmeRenPlayList(pl.ServerName + ": " + pl.Title, pl.RatingKey, tmpList, DataSource.Plex, pl);
                    playlistItems.Add(playlist);
                }
            }

            return playlistItems;
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            var simLib = new List<IxmeRenSimpleTrack>();
            // Passes the fixed arguments 0, 200 and 0; a null result leaves the empty list in
            // place.
            var tracks = await Api.Track.GetAllAsync(0, 200, 0).ConfigureAwait(false);
            if (tracks != null)
                simLib = IxmeRenPlayList.GetIxmeRenSimpleTracks(tracks);

            return simLib;
        }

        public override async Task<object> SearchTrack(string sCriteria)
        {
            // Removes every '#' before searching, e.g. "C# Minor" becomes "C Minor".
            return await Api.Playlist.SearchTrackAsync(sCriteria.Replace("#", "")).ConfigureAwait(false);
        }

        public override async Task AddTrackToFavorites(params object[] parameters)
        {
            var items = parameters[0] as List<IxmeRenTrackSearchResult>;
            foreach (var item in items)
            {
                // Only the first result item of each search result is used; entries without a
                // rating key are skipped, and each add is awaited before the next.
                string key = item.ResultItems?.FirstOrDefault()?.PlexItemIxmeRenSearchResult?.RatingKey;
                if (key != null)
                {
                    await Api.Track.AddAsync(key).ConfigureAwait(false);
                }
            }
        }

        public override async Task<object> CreatePlaylist(params object[] parameters)
        {
            var resp = await Api.Playlist.CreateAsync(parameters[0] as string, parameters[1] as string).ConfigureAwait(false);
            return resp;
        }

        public override Task SendPlaylist(params object[] parameters)
        {
            // Both arguments are passed as strings, unlike Napster's list-of-ids form.
            return Api.Playlist.AddAudioAsync(parameters[0] as string, parameters[1] as string);
        }

        public override Task Logout()
        {
            Api = new PlexApi();
            IsAuthorized = false;
            IsTidalSubscription = false;
            // The reset is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }
        #endregion
    }
}
