/*
 * Loads one playlist per URL through MusicBrainzClient, in sequence. It copies the playlist's
 * title, id, image and artist, plus each track's title, album, artist and duration, into IxmeRen
 * objects.
 */
using IxmeRen.Lib.MusicBrainz;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    class MusicBrainzModel : MusicServiceBase
    {
        public MusicBrainzClient Client { get; set; } = new MusicBrainzClient();

        public async Task<List<IxmeRenPlayList>> GetPlaylists(List<string> urls)
        {
            List<IxmeRenPlayList> IxmeRenPlaylists = new List<IxmeRenPlayList>();

            foreach (var url in urls)
            {
                // The URL is passed untrimmed, unlike in MoovModel, and each URL adds exactly one
                // playlist.
                var playlist = await Client.LoadPlaylist(url).ConfigureAwait(false);
                var items = new IxmeRenPlayList() { Title = playlist.Title, Id = playlist.Id, ImageLink = playlist.ImageLink, Artist = playlist.Artist, AllTracks = playlist.AllTracks.Select(track => new IxmeRenSimpleTrack() { Title = track.Title, Album = track.Album, Artist = track.Artist, Duration = track.Duration}).ToList() };
                IxmeRenPlaylists.Add(items);
            }
            return IxmeRenPlaylists;
        }
    }
}
