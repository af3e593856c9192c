/*
 * Builds GET requests for the KuGou mobile API and returns the Data field from each Response
 * envelope. SearchRequest and GetItemRequest send a single request through BasicRequest.
 * GetItemsRequest repeats that request page by page, reusing one query dictionary whose page entry
 * it overwrites each round, and gathers every page's Info list.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.KuGou.Models;
using IxmeRen.Lib.KuGou.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.KuGou.Endpoints;

internal static class BaseRequest
{
    /// <summary>
    /// All three public methods go through here, so every reply is read as a Response&lt;T&gt;
    /// envelope and only Data is passed back.
    /// </summary>
    private static async Task<T> BasicRequest<T>(string endpoint, Dictionary<string, string> queryParameters)
    {
        var request = RestSharpRequest
                      .RequestPrepare(endpoint, Method.Get)
                      .WithQueryParameters(queryParameters);
        return (await RestSharpRequest.ApiActionAsync<Response<T>>(request)).Data;
    }

    public static Task<T> SearchRequest<T>(string keyword, string type, int page = 1)
    {
        Dictionary<string, string> queryParameters = new()
        {
            ["plat"] = "0",
            ["keyword"] = keyword,
            ["page"] = page.ToString(),
            ["pagesize"] = RequestConstants.PageSize.ToString()
        };
        return BasicRequest<T>(EndpointConstants.SearchEndpoint + type, queryParameters);
    }

    public static Task<T> GetItemRequest<T>(string endpoint, string idParameterName, string id)
    {
        Dictionary<string, string> queryParameters = new()
        {
            [idParameterName] = id
        };
        return BasicRequest<T>(endpoint, queryParameters);
    }

    public static async Task<List<T>> GetItemsRequest<T>(string endpoint, string idParameterName, string id)
    {
        var page = 1;
        Dictionary<string, string> queryParameters = new()
        {
            [idParameterName] = id,
            ["pagesize"] = RequestConstants.PageSize.ToString()
        };
        List<T> items = new();
        int total;
        do
        {
            queryParameters["page"] = page.ToString();
            var request = await BasicRequest<Search<T>>(endpoint, queryParameters);
            total = request.Total;
            items.AddRange(request.Info);
        } while ((page++) * RequestConstants.PageSize < total);

        return items;
    }
}
