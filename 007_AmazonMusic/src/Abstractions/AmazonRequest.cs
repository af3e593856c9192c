using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.AmazonMusic.Exceptions;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library;
using Newtonsoft.Json;
using RestSharp;

namespace AmazonMusic.Abstractions;

/// <summary>
/// Sends the endpoints' requests with the user's web session: the library and playlist services
/// take a JSON body with the session's CSRF headers, the page service a JSON text whose own
/// headers carry the tokens.
/// </summary>
public class AmazonRequest
{
    private readonly AmazonUser _user;
    private readonly RestClient _client;

    public AmazonRequest(AmazonUser user)
    {
        _user = user;
        _client = new RestClient(new RestClientOptions { CookieContainer = user?.Cookies });
    }

    /// <summary>
    /// Posts the body as JSON; a 401 or 403 means the session's tokens ran out.
    /// </summary>
    public async Task<T> SendJson<T>(string url, object body, Dictionary<string, string> headers)
    {
        var info = _user.UserInfo;
        var request = RestSharpRequest.RequestPrepare(url, Method.Post)
            .WithHeaders(new Dictionary<string, string>
            {
                { "Content-Encoding", "amz-1.0" },
                { "csrf-token", info?.Csrf?.Token ?? "" },
                { "csrf-rnd", info?.Csrf?.Nonce ?? "" },
                { "csrf-ts", info?.Csrf?.Timestamp ?? "" }
            })
            .WithHeaders(headers)
            .WithJsonBody(body);

        return Read<T>(url, await RestSharpRequest.ApiActionRaw(request, _client));
    }

    /// <summary>
    /// Posts the body to the page service as a JSON text and reads its answer.
    /// </summary>
    public async Task<T> ExecuteWebClientTextRequest<T>(string url, object body)
    {
        var request = RestSharpRequest.RequestPrepare(url, Method.Post)
            .AddStringBody(JsonConvert.SerializeObject(body), "text/plain;charset=UTF-8");

        return Read<T>(url, await RestSharpRequest.ApiActionRaw(request, _client));
    }

    /// <summary>
    /// The items of a list page that has no further pages to read.
    /// </summary>
    public async Task<List<T>> ExecuteLibraryRequest<T>(string url, object body)
        => (await ExecuteWebClientTextRequest<LibraryResponse<T>>(url, body))?.GetTemplateItems() ?? new List<T>();

    /// <summary>
    /// The first page of a list and the token of the next.
    /// </summary>
    public async Task<LibraryPage<T>> ExecuteInitialLibraryRequest<T>(string url, object body)
    {
        var response = await ExecuteWebClientTextRequest<LibraryResponse<T>>(url, body);
        return new LibraryPage<T> { Items = response?.GetTemplateItems() ?? new List<T>(), NextToken = response?.GetNextToken() };
    }

    /// <summary>
    /// A later page of a list, asked for with the previous page's token.
    /// </summary>
    public async Task<LibraryPage<T>> ExecuteLibraryRequestWithNextToken<T>(string url, object body)
    {
        var response = await ExecuteWebClientTextRequest<LibraryResponse<T>>(url, body);
        return new LibraryPage<T> { Items = response?.GetAppendedItems() ?? new List<T>(), NextToken = response?.GetNextToken() };
    }

    private static T Read<T>(string url, RestResponse response)
    {
        if (response.StatusCode is System.Net.HttpStatusCode.Unauthorized or System.Net.HttpStatusCode.Forbidden)
            throw new AmazonRefreshingTokenException("Session Expired. Trying to refresh the access token", url);

        if (!response.IsSuccessful)
            throw new IxmeRen.Abstractions.Exceptions.FailedHttpRequestException(response);

        return string.IsNullOrEmpty(response.Content) || response.Content == "{}"
            ? default
            : JsonConvert.DeserializeObject<T>(response.Content, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
    }
}
