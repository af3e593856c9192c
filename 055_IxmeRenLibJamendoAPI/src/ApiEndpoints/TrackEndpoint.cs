/*
 * Fetches tracks from the Jamendo API through the shared client in a single GET request.
 */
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
    public class TrackEndpoint : ClientBase
    {
        private JamendoApiClient _client;
        public TrackEndpoint(JamendoApiClient client)
        {
            _client = client;
        }


        public async Task<List<Track>> GetAllAsync()
        {
            var queryParams = new Dictionary<string, string>
            {
                { "track_type", "single albumtrack" }
            };
            var request = _client.ApiActionAsync<object>(RestSharpRequest.RequestPrepare(Endpoints.GetTracks(), RestSharp.Method.Get).WithQueryParameters(queryParams));
           
            // The response is read as a list of UserTracks, and only the first entry's Tracks are
            // returned; an empty list gives null.
            return JsonConverter.DeserializeResults<List<UserTracks>>(await request).FirstOrDefault()?.Tracks;
        }

    }
}
