/*
 * Fetches artists from the users artists endpoint through the shared Jamendo client and returns
 * the Artists list of the first element in the response's results array.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.JamendoAPI.Client;
using IxmeRen.Lib.JamendoAPI.Constants;
using IxmeRen.Lib.JamendoAPI.Helpers;
using IxmeRen.Lib.JamendoAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.JamendoAPI.ApiEndpoints
{
    public class ArtistEndpoint : ClientBase
    {
        private JamendoApiClient _client;

        public ArtistEndpoint(JamendoApiClient client)
        {
            _client = client;
        }

        public async Task<List<Artist>> GetAllAsync()
        {
            var request = RestSharpRequest.RequestPrepare(Endpoints.GetArtists());

            var response = await _client.ApiActionAsync<object>(request);
            // Any further result elements are ignored, and null is returned when results is empty.
            UserArtists? deserializedResult = JsonConverter
                .DeserializeResults<List<UserArtists>>(response)
                .FirstOrDefault();

            return deserializedResult?.Artists;
        }
    }
}
