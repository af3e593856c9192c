/*
 * Retrieves albums from the users albums endpoint, then fills each album's track list with a
 * further request to the album tracks endpoint, passing the album id as the "id" query parameter.
 * Both calls go through the shared Jamendo client and read only the first element of the
 * response's results array.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.JamendoAPI.Client;
using IxmeRen.Lib.JamendoAPI.Constants;
using IxmeRen.Lib.JamendoAPI.Helpers;
using IxmeRen.Lib.JamendoAPI.Models;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.JamendoAPI.ApiEndpoints
{
    public class AlbumEndpoint : ClientBase
    {
        private JamendoApiClient _client;

        public AlbumEndpoint(JamendoApiClient client)
        {
            _client = client;
        }

        public async Task<List<Album>> GetAllAsync()
        {
            var request = RestSharpRequest.RequestPrepare(Endpoints.GetAlbums());

            var response = await _client.ApiActionAsync<object>(request);
            UserAlbums? userAlbums = JsonConverter
                .DeserializeResults<List<UserAlbums>>(response)
                .FirstOrDefault();

            if (userAlbums != null)
            {
                // Albums are handled one at a time, each awaited before the next, so three albums
                // cost four requests in total.
                foreach (var album in userAlbums?.Albums)
                {
                    var tracks = await GetTracksByAlbumId(album.Id);
                    album.Tracks = tracks;
                }
            }

            return userAlbums?.Albums;
        }


        public async Task<List<Track>> GetTracksByAlbumId(string albumId)
        {
            Dictionary<string, string> defaultQueryParams = new()
            {
                { "id", albumId },
            };

            var request = RestSharpRequest.RequestPrepare(Endpoints.GetTracksByAlbum())
            .WithQueryParameters(defaultQueryParams);

            var response = await _client.ApiActionAsync<object>(request);
            // The tracks response is a list of albums carrying tracks; only the first album's
            // tracks are returned, or null when results is empty.
            var deserializedResult = JsonConverter
                .DeserializeResults<List<Album>>(response)
                .FirstOrDefault();

            return deserializedResult?.Tracks;
        }
    }
}
