/*
 * Exposes a Pandora account through MusicServiceBase with search and a playlist read that gathers
 * three kinds of lists. GetPlaylists runs synchronously and wraps its result in a completed task:
 * first one combined "Thumbed Up" list from every station's thumbed-up songs, then one entry per
 * Pandora playlist, then one per station.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Enum;
using PandoraSharp;

namespace IxmeRen.Model.MusicService
{
    internal class PandoraModel : MusicServiceBase
    {
        #region PROPERTIES

        public Pandora _pandora = new Pandora();
        #endregion

        #region METHODES
        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            // Returns the Pandora search result untouched, leaving its interpretation to the
            // caller.
            return await _pandora.Search(ixmeRenSimpleTrack);
        }
        public override Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var playlistItems = new List<IxmeRenPlayList>();
            var playlists = new List<Playlist>();
            playlists = _pandora.GetPlaylists();
            // Stations are refreshed before use, because both the thumbs-up list and the station
            // loop read Stations.
            _pandora.RefreshStations();
            // If GetPlaylists returned null the stations are still refreshed but nothing is added,
            // so the result is an empty list.
            if (playlists != null)
            {
                var songs = _pandora.Stations.SelectMany(s => s.GetThumbsUp()).ToList();
                List<IxmeRenSimpleTrack> tmpList = IxmeRenPlayList.GetIxmeRenSimpleTracks(songs);
                // This list has an empty id and keeps the combined song list as its nested object.
                IxmeRenPlayList playlist = IxmeRenPlayList.GetIxmeRenPlayList("Thumbed Up", "", tmpList, DataSource.Pandora, songs);
                playlistItems.Add(playlist);
                foreach (Playlist p in playlists)
                {
                    tmpList = IxmeRenPlayList.GetIxmeRenSimpleTracks(p.GetSongs());
                    playlist = IxmeRenPlayList.GetIxmeRenPlayList(p.Name, p.PandoraId, tmpList, DataSource.Pandora, p);
                    playlistItems.Add(playlist);
                }
                // Copies Stations to a list before iterating, then asks each station for its
                // current playlist.
                foreach (var s in _pandora.Stations.ToList())
                {
                    tmpList = IxmeRenPlayList.GetIxmeRenSimpleTracks(s.GetPlaylist());
                    playlist = IxmeRenPlayList.GetIxmeRenPlayList(s.Name, s.ID, tmpList, DataSource.Pandora, s);
                    playlistItems.Add(playlist);
                }
            }

            return Task.FromResult(playlistItems);
        }

        #endregion

    }
}
