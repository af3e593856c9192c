/*
 * Builds the user's playlist list. It first fetches the playlist summaries with the shared
 * authentication instance. Then, for each summary, it fetches that playlist's tracks and wraps the
 * name, id, converted tracks and source object into an IxmeRenPlayList.
 */
using IxmeRen.Lib.JamendoAPI.Models;
using IxmeRen.Lib.JamendoAPI.Repository;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    class JamendoModel : MusicServiceBase
    {
        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            List<IxmeRenPlayList> Items = new List<IxmeRenPlayList>();
            List<UserPlaylists> UserPlaylists = await UserPlaylistsRepo.GetUserPlaylists(User_Authentication.GetInstance(), 200);
            // A null result from the repository yields an empty list rather than an exception.
            if (UserPlaylists != null)
            {
                foreach (UserPlaylists pl in UserPlaylists)
                {
                    List<IxmeRenSimpleTrack> t = IxmeRenPlayList.GetIxmeRenSimpleTracks((await UserTracks_Repo.GetUserPlaylistTracks(User_Authentication.GetInstance(), pl.id, 0)).Tracks);

                    IxmeRenPlayList playlist = IxmeRenPlayList.GetIxmeRenPlayList(pl.name, pl.id, t, Enum.DataSource.AppleMusic, pl);
                    Items.Add(playlist);

                }
            }
            return Items;
        }
    }
}
