/*
 * Builds four fixed playlists from a Hype Machine user's pages: the profile page as favourites,
 * and playlist pages 1 to 3 as "up", "down" and "weird". The public login field forms every page
 * URL and must be set before GetPlaylists runs. The loader parses each page into song records, and
 * ToIxmeRenTracks turns those into simple tracks.
 */
using IxmeRen.Lib.HypeMachine;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    public class HypeMachineModel : MusicServiceBase
    {
        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            List<IxmeRenPlayList> Items = new List<IxmeRenPlayList>();
            // The four pages are fetched one after another, and the resulting playlists keep that
            // order with empty ids.
            var favTracks = await this.loader.LoadPage("https://hypem.com/" + login).ConfigureAwait(false);
            var upTracks = await this.loader.LoadPage("https://hypem.com/"+ login + "/playlist/1").ConfigureAwait(false);
            var downTracks = await this.loader.LoadPage("https://hypem.com/" + login + "/playlist/2").ConfigureAwait(false);
            var weirdTracks = await this.loader.LoadPage("https://hypem.com/" + login + "/playlist/3").ConfigureAwait(false);
            IxmeRenPlayList favplay = new IxmeRenPlayList("Favourite Tracks", "", ToIxmeRenTracks(favTracks));
            IxmeRenPlayList upplay = new IxmeRenPlayList("up", "", ToIxmeRenTracks(upTracks));
            IxmeRenPlayList downpl = new IxmeRenPlayList("down", "", ToIxmeRenTracks(downTracks));
            IxmeRenPlayList weirdpl = new IxmeRenPlayList("weird", "", ToIxmeRenTracks(weirdTracks));
            Items.Add(favplay);
            Items.Add(upplay);
            Items.Add(downpl);
            Items.Add(weirdpl);
            return Items;
        }

        private List<IxmeRenSimpleTrack> ToIxmeRenTracks(List<IxmeRen.Lib.HypeMachine.SongRecordSimple> tracks)
        {
            List<IxmeRenSimpleTrack> list = new List<IxmeRenSimpleTrack>();
            // Only title (from Name) and artist (from Group) are filled in, leaving id and album
            // unset.
            foreach (SongRecordSimple rec in tracks)
            {
                IxmeRenSimpleTrack ixmeRenSimpleTrack = new IxmeRenSimpleTrack()
                {
                    Title = rec.Name,
                    Artist = rec.Group
                };
                list.Add(ixmeRenSimpleTrack);
            }
            return list;
        }

        public string login;

        private HypeMachinePlaylistLoader loader = new HypeMachinePlaylistLoader();
    }
}
