/*
 * Fetches the user profile through RequestBuilder and maps it onto ProfileResponse.
 */
using System.Threading.Tasks;
using IxmeRen.Shared.Json;
using IxmeRen.Lib.Anghami.Endpoints.Abstractions;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models.Response;
using IxmeRen.Lib.Anghami.Request;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

public partial class UserEndpoint : BaseEndpoint, IUserEndpoint
{
    public UserEndpoint(RequestBuilder builder) : base(builder) { }

    public async Task<ProfileResponse> GetUserEmail()
    {
        var response = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.GETprofile, Method.Get).ConfigureAwait(false);
        // The response is parsed as a JObject first, then turned back into text and deserialized;
        // a null response gives a null result.
        return response?.ToString().Deserialize<ProfileResponse>();
    }
}
