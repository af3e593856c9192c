/*
 * Searches Audiomack tracks and builds IxmeRen playlists from the signed-in user's Audiomack
 * playlists, all through one shared Audiomack client. Every request passes AuthData.TokenData, so
 * AuthData must be assigned before SearchTrack or GetPlaylists runs. GetPlaylists first pages
 * through the playlist summaries, then fetches details for each one to get its tracks.
 */
using IxmeRen.Lib.Audiomack;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    class AudiomackModel : MusicServiceBase
    {
        /// <summary>
        /// Stays null until login data is assigned, and IsAuthenticated reports only whether it is
        /// set.
        /// </summary>
        public AuthorizationResponse AuthData { get; set; }
        public Audiomack Audiomack { get; set; } = new Audiomack();

        /// <summary>
        /// Maps each search hit to a IxmeRenSimpleTrack, with the numeric Id turned into a string.
        /// </summary>
        public override async Task<object> SearchTrack(string ixmeRenSimpleTrack)
        {
            // Requests only the first result page (page 0) with a default SearchFilter; the
            // parameter carries the search text.
            var tracks = new List<IxmeRenSimpleTrack>((await Audiomack.SearchMusicTask(
                ixmeRenSimpleTrack, 0, new SearchFilter(), AuthData.TokenData)).Tracks.Select(x =>
            {
                return new IxmeRenSimpleTrack(x.Id.ToString(), x.Artist, x.Title, x.Album);
            }));

            return tracks;
        }

        public override bool IsAuthenticated()
        {
            return AuthData != null;
        }

        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            int page = 0;
            var result = new List<PlaylistInfo>();

            // Reads pages 0, 1, 2 and so on, stopping at the first error response or the first
            // page with no playlists. For example, full pages 0 and 1 and an empty page 2 take
            // three requests.
            while (true)
            {
                PlaylistsResponse response = Audiomack.GetMyPlaylists(page++, AuthData.TokenData);
                if (response.IsError)
                    break;
                if (response?.Playlists?.Count == 0)
                    break;

                result.AddRange(response.Playlists);
            }

            var Items = new List<IxmeRenPlayList>();
            foreach (var pl in result)
            {
                // A playlist that reports tracks gets its details fetched, with null tracks
                // dropped. If that details request errors, the playlist is left out. A playlist
                // with zero tracks is still added, as a blank IxmeRenPlayList.
                if (pl.TrackCount != 0)
                {

                    var playlistResponse = await Audiomack.GetPlaylistDetailsTask(pl.Artist.UrlSlug, pl.UrlSlug, AuthData.TokenData);
                    if (!playlistResponse.IsError)
                    {
                        var tracks = IxmeRenPlayList.GetIxmeRenSimpleTracks(playlistResponse.Tracks.Where(t => t != null).ToList());
                        var playlist = IxmeRenPlayList.GetIxmeRenPlayList(pl.Title, pl.Id, tracks, Enum.DataSource.Audiomack, pl);
                        Items.Add(playlist);
                    }
                }
                else
                {
                    Items.Add(new IxmeRenPlayList());
                }
            }

            return Items;
        }
    }
}
