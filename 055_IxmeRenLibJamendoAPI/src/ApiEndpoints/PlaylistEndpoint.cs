/*
 * Fetches playlists from the Jamendo API through the shared client and fills each one with its
 * tracks. GetAllAsync reads the playlist list, then calls GetTracksByPlaylistId once per playlist,
 * awaiting each call before starting the next, so N playlists cost N+1 requests.
 * GetTracksByPlaylistId sends the id as a query parameter and keeps only the first playlist in the
 * response.
 */
using System.Text.Json;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.ExternalApiClient.Exceptions;
using IxmeRen.Lib.ExternalApiClient.Models;
using IxmeRen.Lib.JamendoAPI.ApiEndpoints.Base;
using IxmeRen.Lib.JamendoAPI.Client;
using IxmeRen.Lib.JamendoAPI.Constants;
using IxmeRen.Lib.JamendoAPI.Helpers;
using IxmeRen.Lib.JamendoAPI.Models;

namespace IxmeRen.Lib.JamendoAPI.ApiEndpoints
{
    public class PlaylistEndpoint : ClientBase
    {
        private JamendoApiClient _client;
        public PlaylistEndpoint(JamendoApiClient client)
        {
            _client = client;
        }
        public async Task<List<Playlist>> GetAllAsync()
        {
            var request = _client.ApiActionAsync<object>(RestSharpRequest.RequestPrepare(Endpoints.GetPlaylists(), RestSharp.Method.Get));
            var playlists = JsonConverter.DeserializeResults<List<Playlist>>(await request);

            // A null list skips all track lookups and is returned as it is.
            if (playlists is not null)
            {
                foreach (var playlist in playlists)
                {
                    var result = await GetTracksByPlaylistId(playlist.Id);
                    // Tracks come only from the per-playlist call; a null result leaves them
                    // unset and later playlists are still filled.
                    playlist.Tracks = result?.Tracks;
                }
            }

            return playlists;
        }
        public async Task<Playlist> GetTracksByPlaylistId(string playlistId)
        {
            var queryParams = new Dictionary<string, string>
            {
                { "id", playlistId }
            };

            // Same GET pattern as GetAllAsync, with the playlist id as the only query parameter.
            var request = _client.ApiActionAsync<object>(RestSharpRequest.RequestPrepare(Endpoints.GetTracksByPlaylist(), RestSharp.Method.Get).WithQueryParameters(queryParams));

            // An empty result list gives null here, which GetAllAsync turns into unset tracks.
            return JsonConverter.DeserializeResults<List<Playlist>>(await request).FirstOrDefault();
        }
    }
}
