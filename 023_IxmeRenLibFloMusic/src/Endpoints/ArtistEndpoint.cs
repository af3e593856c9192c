/*
 * Fetches an artist from the Flo API and attaches the artist's full track list, gathered page by
 * page through TrackEndpoint.GetTracksById.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.FloMusic.Models;
using IxmeRen.Lib.FloMusic.Models.ResponseModels;
using System.Threading.Tasks;

namespace IxmeRen.Lib.FloMusic.Endpoints
{
    public static class ArtistEndpoint
    {
        private const string EndpointRoot = @"meta/v1/artist/";
        /// <summary>
        /// Gets artist by ID
        /// </summary>
        /// <param name="id">Artist Id</param>
        /// <returns></returns>
        public static async Task<Artist?> GetArtistById(string id)
        {
            var result =  await RestSharpRequest.ApiActionAsync<Response<Artist>>(RequestHelper.BaseRequest(EndpointRoot + id, RestSharp.Method.Get));
            // Data! only silences the nullable warning; a response without data throws
            // NullReferenceException on the next line, so this method never returns null.
            var artist = result.Data!;
            artist.TrackList = await TrackEndpoint.GetTracksById(EndpointRoot, id);
            return artist;
        }
    }
}
