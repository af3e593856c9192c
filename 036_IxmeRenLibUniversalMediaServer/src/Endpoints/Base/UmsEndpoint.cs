/*
 * Shared base of the endpoints: it stores the session uuid and turns a folder id into a JSON POST
 * to the browse URI, returning the parsed BrowseResponse to subclasses.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.UniversalMediaServer.Models.RequestModels;
using IxmeRen.Lib.UniversalMediaServer.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.UniversalMediaServer.Endpoints.Base;

public class UmsEndpoint
{
    private string Uuid { get; }

    protected UmsEndpoint(string uuid)
    {
        Uuid = uuid;
    }

    protected Task<BrowseResponse> Browse(string id)
    {
        var model = new BrowseRequest(Uuid, id);
        var request = RestSharpRequest
            .RequestPrepare(UmsNavigationManager.BrowseUri.ToString(), Method.Post)
            .WithJsonBody(model);
        
        // The task is handed back unawaited, and callers await the response.
        var response = RestSharpRequest.ApiActionAsync<BrowseResponse>(request);
        
        return response;
    }
}
