/*
 * Runs a track search by passing the query and a tracks type as parameters to Request.ApiAction on
 * the search path, and returns the tracks it reads.
 */
using IxmeRen.Lib.BeatSource.ApiModel.Response;
using IxmeRen.Lib.BeatSource.ClientBase;
using IxmeRen.Lib.BeatSource.Constants;
using IxmeRen.Lib.BeatSource.Model;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.BeatSource.API;

/// <summary>
/// Searches the catalogue (signed in: the API's token goes with the request).
/// </summary>
public class SearchApi
{
    public async Task<List<Track>> SearchTracksAsync(string query)
    {
        var parameters = new Dictionary<string, string>
        {
            ["q"] = query,
            ["type"] = "tracks"
        };

        var response = await Request.ApiAction<SearchResponse>(new Uri($"{ApiEndpoints.ApiUrl}/{ApiEndpoints.SearchApiPath}"),
            Method.Get, null, parameters);
        // Both a null response and a response without tracks give an empty list, so callers never
        // get null.
        return response?.Tracks ?? new List<Track>();
    }
}
