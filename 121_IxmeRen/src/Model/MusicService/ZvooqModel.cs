/*
 * Loads Zvooq playlists and runs track searches through a ZvooqClient created along with the
 * model. GetPlaylists fetches the list of playlists, then requests each playlist's tracks one at a
 * time, in order, before wrapping it.
 */
using IxmeRen.Enum;
using Zvooq;
using IxmeRen.Model.MusicService;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    internal class ZvooqModel : MusicServiceBase
    {
        public ZvooqClient _zvooqClient = new ZvooqClient();

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            var list = new List<IxmeRenPlayList>();

            var playlistResponse = await _zvooqClient.GetListOfPlaylists();

            foreach (var item in playlistResponse.Playlists)
            {
                var tracksResponse = await _zvooqClient.GetPlaylistById(item.PlaylistId);

                // A null response or missing TrackInfo yields an empty track list instead of an
                // exception.
                var tracks = new List<IxmeRenSimpleTrack>(tracksResponse?.TrackInfo?.Select(v => { return new IxmeRenSimpleTrack(v); })?.ToList() ?? Enumerable.Empty<IxmeRenSimpleTrack>());

                // The original Zvooq playlist is kept as nested data, and its numeric id is stored
                // as text.
                var zvooqPlaylist = IxmeRenPlayList.GetIxmeRenPlayList(item.Name, item.PlaylistId.ToString(), tracks, DataSource.Zvooq, nested: item);

                list.Add(zvooqPlaylist);
            }

            return list;
        }

        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            // Returns the client's raw search result, not a list of IxmeRenSimpleTrack.
            return await _zvooqClient.SearchTrack(ixmeRenSimpleTrack);
        }
    }
}
