/*
 * Implements the profile lookup by handing the work to the shared request builder.
 */
using IxmeRen.Lib.Anghami.Endpoints.Abstractions;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models;
using IxmeRen.Lib.Anghami.Models.Response;
using IxmeRen.Lib.Anghami.Request;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

public partial class UserEndpoint : BaseEndpoint, IUserEndpoint
{
    public Task<ProfileResponse> GetProfile()
    {
        // Sends GETprofile as a POST with a null argument and returns the builder's task directly,
        // without awaiting it here.
        return RequestBuilder.ExecuteRequest<ProfileResponse>(EndpointType.GETprofile, Method.Post, null);
    }
}
