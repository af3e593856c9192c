/*
 * Fetches a Flo channel, which the models describe as a playlist, by id and returns the response's
 * Data as it is.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.FloMusic.Models;
using IxmeRen.Lib.FloMusic.Models.ResponseModels;
using System.Threading.Tasks;

namespace IxmeRen.Lib.FloMusic.Endpoints
{
    public static class ChannelEndpoint
    {
        private const string EndpointRoot = @"meta/v1/channel/";
        /// <summary>
        /// Get channel by id
        /// </summary>
        /// <param name="id">Flo's channel id</param>
        /// <returns></returns>
        public static async Task<Channel?> GetChannelById(string id)
        {
            // No extra track request is made here, unlike the album and artist lookups, so
            // TrackList holds only what this response carries; Data may be null.
            return (await RestSharpRequest.ApiActionAsync<Response<Channel>>(RequestHelper.BaseRequest(EndpointRoot + id, RestSharp.Method.Get))).Data;
        }
    }
}
