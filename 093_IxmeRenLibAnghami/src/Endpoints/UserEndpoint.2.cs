using IxmeRen.Lib.Anghami.Endpoints.Abstractions;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models;
using IxmeRen.Lib.Anghami.Models.Response;
using IxmeRen.Lib.Anghami.Request;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

/// <summary>
/// All request building, sending and parsing goes through the RequestBuilder passed to the base
/// class.
/// </summary>
public class UserEndpoint : BaseEndpoint, IUserEndpoint
{
    public UserEndpoint(RequestBuilder builder) : base(builder)
    {

    }
    public Task<ProfileResponse> GetProfile()
    {
        // Profile is sent as POST with a null payload, so the request carries no parameters.
        return RequestBuilder.ExecuteRequest<ProfileResponse>(EndpointType.GETprofile, Method.POST, null);
    }
}
