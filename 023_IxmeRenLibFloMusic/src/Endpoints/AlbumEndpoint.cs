/*
 * Fetches an album's metadata from the Flo API, then fills its TrackList with a second, paged
 * request through TrackEndpoint.GetTracksById under the same endpoint root.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.FloMusic.Models;
using IxmeRen.Lib.FloMusic.Models.ResponseModels;
using System.Threading.Tasks;

namespace IxmeRen.Lib.FloMusic.Endpoints
{
    public static class AlbumEndpoint
    {
        private const string EndpointRoot = @"meta/v1/album/";
        /// <summary>
        /// Get album by unique id
        /// </summary>
        /// <param name="id">Id of album</param>
        /// <returns></returns>
        public static async Task<Album> GetAlbumById(string id)
        {
            var result = await RestSharpRequest.ApiActionAsync<Response<Album>>(RequestHelper.BaseRequest(EndpointRoot + id, RestSharp.Method.Get));
            var album = result.Data!;
            // Reusing EndpointRoot makes the tracks come from meta/v1/album/{id}/track, fetched 50
            // per page until TotalCount is reached.
            album.TrackList = await TrackEndpoint.GetTracksById(EndpointRoot, id);
            return album;
        }
    }
}
