/*
 * Gives each endpoint the shared RequestBuilder and a common search call. Album search and track
 * search both filter that call's result by section group.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models;
using IxmeRen.Lib.Anghami.Models.Response;
using IxmeRen.Lib.Anghami.Request;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

public abstract class BaseEndpoint
{
    protected readonly RequestBuilder RequestBuilder;

    protected BaseEndpoint(RequestBuilder builder)
    {
        RequestBuilder = builder;
    }
    
    protected async Task<TracksSearchResponse?> SearchItems(string searchCriteria)
    {
        var body = new Dictionary<string,string>()
        {
            { "query", searchCriteria }
        };
        // Sends the query as a GETtabsearch request and maps the whole reply onto
        // TracksSearchResponse.
        return await RequestBuilder.ExecuteRequest<TracksSearchResponse>(EndpointType.GETtabsearch, Method.Get, body);
    }
}
