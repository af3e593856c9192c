using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.FloMusic.Models;
using IxmeRen.Lib.FloMusic.Models.AdditionalModels;
using IxmeRen.Lib.FloMusic.Models.ResponseModels;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.FloMusic.Endpoints
{
    /// <summary>
    /// Single-track lookup plus the shared pager used by albums and artists.
    /// </summary>
    public static class TrackEndpoint
    {
        private const string EndpointRoot = @"meta/v1/track/";
        /// <summary>
        /// Gets Track by id
        /// </summary>
        /// <param name="id">Flo's track id (NOT disk/album id)</param>
        /// <returns></returns>
        public static async Task<Track?> GetTrackById(string id)
        {
            return (await RestSharpRequest.ApiActionAsync<Response<Track>>(RequestHelper.BaseRequest(EndpointRoot + id, Method.Get))).Data;
        }
        /// <summary>
        /// Get tracks within item
        /// </summary>
        /// <param name="endpointRoot">Endpoint Root for the particular item</param>
        /// <param name="id">Unique Id</param>
        /// <returns>List of tracks in item</returns>
        public static async Task<List<Track>> GetTracksById(string endpointRoot, string id)
        {
            // Pages are 1-based, 50 tracks each.
            int page = 1, size = 50;
            // The same dictionary is reused; only "page" changes between requests.
            Dictionary<string, string> queryParameters = new()
            {
                ["page"] = page.ToString(),
                ["size"] = size.ToString()
            };
            List<Track> tracks = new();

            // Stops once the pages read cover TotalCount: with 120 tracks, pages 1, 2 and 3 are
            // read, and 120 <= 150 ends the loop.
            while (true)
            {
                var response = await RestSharpRequest.ApiActionAsync<Response<Tracks>>(RequestHelper.BaseRequest(endpointRoot + id + @"/track", Method.Get, queryParameters));
                // Throws if a page comes back with no list, so a failed page aborts the whole
                // fetch.
                tracks.AddRange(response.Data!.List!);
                // A TotalCount of 0 ends after the first page; an ever-growing total would keep
                // paging.
                if (response.Data!.TotalCount <= page * size) break;
                page++;
                queryParameters["page"] = page.ToString();
            }
            return tracks;
        }

    }
}
