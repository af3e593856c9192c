/*
 * Builds RestSharp requests by joining a fixed API root with a per-call path, then adding the
 * caller's query parameters and the header set shared since construction.
 */
using System.Collections.Generic;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using RestSharp;

namespace IxmeRen.Lib.Emby.Core.Endpoints;

public class RequestHelper
{
    public string ApiRoot { get; }
    public string UserId { get; }
    /// <summary>
    /// Stored by reference, so later caller changes reach every request.
    /// </summary>
    protected readonly Dictionary<string, string> DefaultHeaders;

    public RequestHelper(string apiRoot, string userId, Dictionary<string, string> defaultHeaders)
    {
        DefaultHeaders = defaultHeaders;
        ApiRoot = apiRoot;
        UserId = userId;
    }

    public RestRequest BaseRequest(string query, Method method, Dictionary<string, string> queryParameters)
    {
        // Plain concatenation without separator: root ending "/emby" plus "/Items" gives
        // ".../emby/Items".
        var apiCommand = RestSharpRequest.RequestPrepare($"{ApiRoot}{query}", method);
        return apiCommand
            .WithQueryParameters(queryParameters)
            .WithHeaders(DefaultHeaders);
    }
}
