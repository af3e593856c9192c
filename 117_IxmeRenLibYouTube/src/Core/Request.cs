/*
 * Builds RestSharp requests, sends each through RequestHandler.RetryPolicy, and can deserialize
 * the JSON body. Each public method picks a url, with or without the appended key parameter, a
 * header set and a builder. The builders stack: CreateRequest adds the base headers,
 * CreateAuthRequest adds Authorization and Cookie, and CreatePagedAuthRequest adds the page id.
 * Subclasses supply only the Authorization value.
 */
using System.IO;
using System.Net;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.YouTube.Core.Exceptions;
using IxmeRen.Lib.YouTube.Core.Handlers;
using IxmeRen.Lib.YouTube.Core.Models.Shared;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Json.Validation;
using RestSharp;
using RestSharp.Serializers.Json;

namespace IxmeRen.Lib.YouTube.Core;

public abstract class Request
{
    /// <summary>
    /// Holds the base headers for the url-generating methods. The constructor keeps the caller's
    /// dictionary itself, so later edits to it affect later requests.
    /// </summary>
    private readonly Dictionary<string, string> _headersDictionary;

    /// <summary>
    /// Computes the Authorization header value from the user data; it is called once for each
    /// authenticated request built.
    /// </summary>
    protected abstract string CalculateSapisidHash(UserData userData);

    public Request(Dictionary<string, string> headers)
    {
        _headersDictionary = headers;
    }

    public Task<T> GetWithDeserializationToAsync<T>(string url, UserData userInfo, bool appendAdditionalParams = true, bool validateResponse = false)
    {
        string generatedUrl = GenerateUrl(url, appendAdditionalParams);

        RestRequest request = CreatePagedAuthRequest(generatedUrl, Method.Get, userInfo, _headersDictionary);

        return ExecuteRequestAsync<T>(request, validateResponse);
    }

    public Task<RestResponse> PostAsync(string url, object body, UserData userInfo, bool appendAdditionalParams = true)
    {
        string generatedUrl = GenerateUrl(url, appendAdditionalParams);

        RestRequest request = CreatePagedAuthRequest(generatedUrl, Method.Post, userInfo, _headersDictionary).WithJsonBody(body);

        // Returns the raw response; nothing is deserialized or validated here.
        return RequestHandler.RetryPolicy.ExecuteAsync(() => request.ApiActionRaw());
    }

    public Task<T> PostWithDeserializationToAsync<T>(string url, object body, UserData userInfo, bool appendAdditionalParams = true, bool validateResponse = false)
    {
        string generatedUrl = GenerateUrl(url, appendAdditionalParams);

        RestRequest request = CreatePagedAuthRequest(generatedUrl, Method.Post, userInfo, _headersDictionary).WithJsonBody(body);

        return ExecuteRequestAsync<T>(request, validateResponse);
    }

    public Task<RestResponse> GetFilePostUrlAsync(string url, (string Key, string Filename) file, UserData userInfo, Dictionary<string, string> headers)
    {
        // Uses the caller's headers instead of the stored ones, sends no page id and leaves the
        // url unchanged. Only the file name part of the path is sent, so a path ending in song.mp3
        // yields song.mp3 as the value.
        RestRequest request = CreateAuthRequest(url, Method.Post, userInfo, headers)
                              .AddParameter(file.Key, Path.GetFileName(file.Filename), true);

        return RequestHandler.RetryPolicy.ExecuteAsync(() => request.ApiActionRaw());
    }

    public Task<RestResponse> PostFileAsync(string url, (string Key, string Filename) file, UserData userInfo, Dictionary<string, string> headers)
    {
        // Also skips the stored headers and the page id. The file at file.Filename is attached
        // under the form field file.Key with the given content type.
        RestRequest request = CreateAuthRequest(url, Method.Post, userInfo, headers)
                              .AddFile(file.Key, file.Filename, "application/x-www-form-urlencoded");

        return RequestHandler.RetryPolicy.ExecuteAsync(() => request.ApiActionRaw());
    }

    public Task<T> AnonymousPostWithDeserializationToAsync<T>(string url, object body, bool validateResponse = false)
    {
        // Sends no Authorization, Cookie or page id header, and always appends the key parameter.
        string generatedUrl = GenerateUrl(url, true);

        RestRequest request = CreateRequest(generatedUrl, Method.Post, _headersDictionary).WithJsonBody(body);

        return ExecuteRequestAsync<T>(request, validateResponse);
    }

    private static Task<T> ExecuteRequestAsync<T>(RestRequest request, bool validateResponse = false)
    {
        // The cast on the second lambda gives the conditional expression its delegate type, which
        // the first lambda then takes.
        var deserializationFunc = validateResponse
                                      ? (_, resp) => ValidateResponse<T>(request, resp)
                                      : (Func<RestRequest, RestResponse, T>) ((_, resp) => JsonSerializer.Deserialize<T>(resp.Content!));

        return ExecuteRequestInner(request, deserializationFunc);
    }

    private static async Task<T> ExecuteRequestInner<T>(RestRequest request, Func<RestRequest, RestResponse, T> deserializationFunc)
    {
        // Only the network call runs inside the retry policy, so a deserialization or validation
        // exception raised afterwards is not retried.
        RestResponse response = await RequestHandler.RetryPolicy.ExecuteAsync(() => request.ApiActionRaw());

        return deserializationFunc.Invoke(request, response);
    }

    /// <summary>
    /// When appendAdditionalParams is true, url u gets the fixed suffix ?key=YOUR_API_KEY. Because
    /// the suffix opens with '?', u should carry no query string of its own.
    /// </summary>
    private static string GenerateUrl(string url, bool appendAdditionalParams) =>
        appendAdditionalParams
            ? $"{url}?key=YOUR_API_KEY"
            : url;

    private static T ValidateResponse<T>(RestRequest request, RestResponse response)
    {
        // A body that is not JSON raises ResponseFormatException with the request resource as its
        // Url. Otherwise the validator's output content, not the raw body, is deserialized.
        if (!JsonValidator.TryValidateSingle(response.Content!, out string? content)) throw new ResponseFormatException("Response is not JSON", response) {Url = request.Resource};

        return JsonSerializer.Deserialize<T>(content!);
    }

    private static RestRequest CreateRequest(string url, Method method, Dictionary<string, string> headers) =>
        RestSharpRequest.RequestPrepare(url, method)
                        .AddHeaders(headers);

    private RestRequest CreateAuthRequest(string url, Method method, UserData userInfo, Dictionary<string, string> headers) =>
        CreateRequest(url, method, headers)
            .AddHeader("Authorization", CalculateSapisidHash(userInfo))
            .AddHeader("Cookie", userInfo.FullCookieString);

    /// <summary>
    /// Every authenticated method that generates a url uses this builder; its headers are added
    /// after the base headers.
    /// </summary>
    private RestRequest CreatePagedAuthRequest(string url, Method method, UserData userInfo, Dictionary<string, string> headers) =>
        CreateAuthRequest(url, method, userInfo, headers)
            .AddHeader("x-goog-pageid", userInfo.PageId);
}
