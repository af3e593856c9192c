/*
 * Reads the user's playlists page by page, then fills each playlist's Tracks with one more request
 * per playlist. Listing needs only the user given at construction. Creating a playlist and adding
 * a track both post form data to the same address with the stored cookie string attached. Requests
 * go out one after another, each awaited before the next.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.HearthisAt.Constants;
using IxmeRen.Lib.HearthisAt.Models;
using RestSharp;

namespace IxmeRen.Lib.HearthisAt.ApiEndpoints.Base
{
    public class PlaylistEndpoint : BaseEndpoint
    {
        public PlaylistEndpoint(User user, string cookies) : base(user, cookies)
        {
        }

        public async Task<List<Playlist>> GetPlaylistsAsync()
        {
            // Returns null rather than an empty list when no user or id is known, so callers must
            // check for it.
            if (_user?.Id == null)
            {
                return null;
            }

            var playlists = new List<Playlist>();

            // Ceiling of PlaylistCount over 20. For 45 playlists, 45 / 20 = 2, plus 1 for the
            // remainder of 5, giving 3 pages.
            int pageCount = _user.PlaylistCount / ItemsCountOnOnePage + (_user.PlaylistCount % ItemsCountOnOnePage > 0 ? 1 : 0);
            int currentPage = 1;

            do
            {
                var parameters = new Dictionary<string, string>
                {
                    { "page", currentPage.ToString() },
                    { "count", ItemsCountOnOnePage.ToString() }
                };

                var request = RestSharpRequest.RequestPrepare(Endpoints.GetPlaylists(_user), Method.Get)
                    .WithUrlencodedBody(parameters);

                List<Playlist>? playlistsFromPlaylist = await RestSharpRequest.ApiActionAsync<List<Playlist>>(request);

                if (playlistsFromPlaylist != null)
                {
                    playlists.AddRange(playlistsFromPlaylist);
                }
            } while (currentPage++ < pageCount);

            // Tracks are filled only after every page has been collected, one request per playlist
            // in turn.
            foreach (var playlist in playlists)
            {
                List<Track> tracks = await GetTracksByPlaylist(playlist);
                playlist.Tracks = tracks;
            }

            return playlists;
        }

        public Task<List<Track>> GetTracksByPlaylist(Playlist playlist)
        {
            var request = RestSharpRequest.RequestPrepare(Endpoints.GetTracksByPlaylist(playlist.Permalink), Method.Get);
            return RestSharpRequest.ApiActionAsync<List<Track>>(request);
        }

        public async Task CreatePlaylist(string title)
        {
            var parameters = new Dictionary<string, string>
            {
                { "action", "createnew" },
                { "new_set", title }
            };

            var request = RestSharpRequest.RequestPrepare(Endpoints.ManagePlaylist(), Method.Post)
                .AddHeader("Cookie", _cookies)
                .WithUrlencodedBody(parameters);

            await RestSharpRequest.ApiActionRaw(request);
        }

        public Task AddTrackToPlaylist(string trackId, string playlistId)
        {
            var parameters = new Dictionary<string, string>
            {
                { "set", playlistId },
                { "track_id", trackId },
                { "action", "add" }
            };

            var request = RestSharpRequest.RequestPrepare(Endpoints.ManagePlaylist(), Method.Post)
                .AddHeader("Cookie", _cookies)
                .WithUrlencodedBody(parameters);

            return RestSharpRequest.ApiActionRaw(request);
        }
    }
}
