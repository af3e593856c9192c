/*
 * Turns the playlists from the Saavn provider into IxmeRenPlayList objects and passes track
 * searches to the same provider unchanged. _musicProvider is a public field that nothing in this
 * class assigns, so it must be set before either method runs.
 */
using IxmeRen.Lib.SaavnMusic;
using IxmeRen.Lib.SaavnMusic.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    class JioSaavnModel : MusicServiceBase
    {
        public SaavnMusicProvider _musicProvider;
        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var info = await _musicProvider.GetPlaylists();
            List<IxmeRenPlayList> IxmeRenPlaylists = new List<IxmeRenPlayList>();
            foreach (var playlist in info.Value)
            {
                // Playlists with no tracks are dropped, so the returned list can be shorter than
                // info.Value.
                if (playlist.Tracks.Count == 0)
                    continue;
                List<IxmeRenSimpleTrack> t = IxmeRenPlayList.GetIxmeRenSimpleTracks(playlist.Tracks.ToList());
                IxmeRenPlayList pl = IxmeRenPlayList.GetIxmeRenPlayList(playlist.Name, playlist.Id, t, Enum.DataSource.JioSaavn, playlist);
                IxmeRenPlaylists.Add(pl);
            }

            return (IxmeRenPlaylists);
        }
        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
          return await _musicProvider.Search(ixmeRenSimpleTrack);
        }

    }
}
