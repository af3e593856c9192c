/*
 * Builds requests for the server. Each one gets the API root, query parameters and the shared
 * headers. Two abstract hooks, SetRequestBody and BuildTrackAdditionRequest, let subclasses choose
 * how bodies are encoded and how tracks are added to a playlist. RequestWithUrlEncodedBodyHelper
 * sends form data to /Playlists/{id}/Items, while the JSON subclass posts to /Playlists/{id}.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using RestSharp;

namespace IxmeRen.Lib.Emby.Core.Endpoints;

public abstract class RequestHelperBase
{
    public string ApiRoot { get; }
    public string UserId { get; }
    /// <summary>
    /// Holds the caller's dictionary itself, not a copy, so header changes made later by the owner
    /// show up in requests built afterwards.
    /// </summary>
    protected readonly Dictionary<string, string> DefaultHeaders;

    public RequestHelperBase(string apiRoot, string userId, Dictionary<string, string> defaultHeaders)
    {
        DefaultHeaders = defaultHeaders;
        ApiRoot = apiRoot;
        UserId = userId;
    }
    
    /// <summary>
    /// query is a path such as "/Artists", appended directly to ApiRoot.
    /// </summary>
    public RestRequest BaseRequest(string query, Method method, Dictionary<string, string> queryParameters)
    {
        var request = RestSharpRequest
            .RequestPrepare(ApiRoot + query, method)
            .WithQueryParameters(queryParameters)
            .WithHeaders(DefaultHeaders);

        return request;
    }

    public abstract RestRequest SetRequestBody(RestRequest request, object body);

    public abstract RestRequest BuildTrackAdditionRequest(string playlistId, IEnumerable<string> currentIds,
        IEnumerable<string> newIds);
}

public class RequestWithUrlEncodedBodyHelper : RequestHelperBase
{
    public RequestWithUrlEncodedBodyHelper(string apiRoot, string userId, Dictionary<string, string> defaultHeaders) : base(apiRoot, userId, defaultHeaders)
    {
    }
    
    /// <summary>
    /// Sends only the new ids, as a URL-encoded body, with userId in the query string.
    /// </summary>
    public override RestRequest BuildTrackAdditionRequest(string playlistId, IEnumerable<string> currentIds, IEnumerable<string> newIds)
    {
        // Materialised once so the body object holds a concrete list rather than a deferred
        // sequence.
        var newIdsList = newIds.ToList();
        
        var request = BaseRequest($"/Playlists/{playlistId}/Items", Method.Post, new()
            {
                {"userId", UserId},
            })
            .WithUrlencodedBodyAsObject(new
            {
                Ids = newIdsList
            });

        return request;
    }

    public override RestRequest SetRequestBody(RestRequest request, object body)
    {
        return request.WithUrlencodedBodyAsObject(body);
    }
}
