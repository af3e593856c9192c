/*
 * Loads playlists from a list of URLs through MoovParser, one awaited request at a time. It copies
 * the parser's playlist and track fields into IxmeRenPlayList and IxmeRenSimpleTrack objects.
 */
using IxmeRen.Lib.Moov;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
namespace IxmeRen.Model.MusicService
{
    class MoovModel : MusicServiceBase
    {
        public MoovParser Client { get; set; } = new MoovParser();

        public async Task<List<IxmeRenPlayList>> GetPlaylists(List<string> urls)
        {
            List<IxmeRenPlayList> IxmeRenPlaylists = new List<IxmeRenPlayList>();

            foreach (var url in urls)
            {
                // Each URL is trimmed first, and one URL may yield several playlists, all appended
                // in order.
                var playlist = await Client.LoadPlaylistsAsync(url.Trim()).ConfigureAwait(false);
                // A track with a null or empty ImageLink falls back to AltImageLink.
                var items = playlist.Select(x => new IxmeRenPlayList() { Title = x.Title, ImageLink = x.ImageLink, AllTracks = x.Tracks.Select(track => new IxmeRenSimpleTrack() { Title = track.Title, Album = track.Album, Artist = track.Artist, Duration = track.Duration, AlbumId = track.AlbumId, ArtistId = track.ArtistId, Id = track.Id, ImageLink= string.IsNullOrEmpty(track.ImageLink)? track.AltImageLink : track.ImageLink }).ToList() });
                IxmeRenPlaylists.AddRange(items);
            }
            return IxmeRenPlaylists;
        }
    }
}
