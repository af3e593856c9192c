/*
 * Sends every gateway call to one URL. The body names the operation in a "type" field, beside the
 * token and the output format, and the request also carries an Origin header and the stored
 * cookies. The JSON reply is then deserialized into the requested type. A shared policy repeats
 * calls rejected with HTTP 429 without limit, and a reply asking for login ends the call with an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Shared.Json;
using Polly;
using Polly.Retry;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Request;

public class RequestBuilder
{
    private const int TooManyRequestsRetryCooldownSeconds = 13;
    
    private readonly string _authToken;
    private readonly string _baseUrl;
    private readonly IEnumerable<Cookie> _cookieContainer;

    public RequestBuilder(string authToken, IEnumerable<Cookie> cookiesToSet, string baseUrl = "https://api.anghami.com/gateway.php") : this(authToken,baseUrl)
    {
        _cookieContainer = cookiesToSet;
    }

    private RequestBuilder(string authToken,string baseUrl= "https://api.anghami.com/gateway.php")
    {
        _baseUrl = baseUrl;

        _authToken = authToken;
    }

    public Task<T> ExecuteRequest<T>(EndpointType endpoint, Method method,
        Dictionary<string, string>? additionalParams = null)
    {
        // The enum member's name is what gets sent as the "type" field.
        return ExecuteRequest<T>(endpoint.ToString(), method, additionalParams);
    }

    /// <summary>
    /// This policy is static, so all builders share it. Only a FailedHttpRequestException with
    /// status 429 is retried, every 13 seconds, and any other failure propagates at once.
    /// </summary>
    private static readonly AsyncRetryPolicy RetryPolicy = Policy.Handle<FailedHttpRequestException>(x =>
            x.StatusCode == HttpStatusCode.TooManyRequests)
        .WaitAndRetryForeverAsync(_ => TimeSpan.FromSeconds(TooManyRequestsRetryCooldownSeconds));
    
    private Task<T?> ExecuteRequest<T>(string endpoint, Method method,
        Dictionary<string, string>? additionalParams = null)
    {
        return RetryPolicy.ExecuteAsync(() => ExecuteRequestInternal<T>(endpoint, method, additionalParams));
    }

    private async Task<T?> ExecuteRequestInternal<T>(string endpoint, Method method,
        Dictionary<string, string>? additionalParams = null)
    {
        var body = new Dictionary<string, string>
        {
            { "type", endpoint },
            { "fingerprint", _authToken },
            { "output", "jsonhp" }
        };

        // The fixed fields are added before the caller's parameters. Cookies are passed with the
        // anghami.com domain, and ToDictionary throws if two cookies share a name.
        var response = await RestSharpRequest.ApiActionRaw(RestSharpRequest.RequestPrepare(_baseUrl, method)
            .WithUrlencodedBody(body)
            .WithUrlencodedBody(additionalParams ?? new Dictionary<string, string>())
            .AddHeader("Origin", "https://play.anghami.com")
            .WithCookies(_cookieContainer?.ToDictionary(x=>x.Name,x=>x.Value) ?? new Dictionary<string, string>(),"anghami.com")
        );

        // This is a plain substring check on the body. The Exception it throws is not a
        // FailedHttpRequestException, so the retry policy does not repeat the call.
        if (response.Content.Contains("Please login"))
        {
            throw new Exception("Wrong credentials,reauthorize");
        }
        
        return response.Content.Deserialize<T>();
    }
}
