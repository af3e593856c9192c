/*
 * Sends every Wynk request through RestSharpRequest wrapped in a Polly retry policy. The three
 * overloads differ only in whether headers or a body are passed along. Each call builds its own
 * policy, so retries never carry over from one call to the next.
 */
using System.Net;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using Polly;
using RestSharp;

namespace IxmeRen.Lib.WynkMusic;

public static class WynkApiClient
{
    private const int RetryCount = 3;

    public static Task<T> ApiActionAsync<T>(Uri uri, Method method)
    {
        return WithRetryPolicy(() => RestSharpRequest.ApiActionAsync<T>(uri, method));
    }

    public static Task<T> ApiActionAsync<T>(Uri uri, Method method, object body,
        Dictionary<string, string> headers)
    {
        return WithRetryPolicy(() => RestSharpRequest.ApiActionAsync<T>(uri, method, body, headers));
    }

    public static Task<T> ApiActionAsync<T>(Uri uri, Method method, Dictionary<string, string> headers)
    {
        return WithRetryPolicy(() => RestSharpRequest.ApiActionAsync<T>(uri, method, headers));
    }

    private static Task<T> WithRetryPolicy<T>(Func<Task<T>> action)
    {
        // Only 502 and 504 failures are retried: up to three retries after the first attempt, with
        // 10 seconds before each, so at most four attempts and about 30 seconds of waiting. Any
        // other exception is thrown at once.
        return Policy
            .Handle<FailedHttpRequestException>(e => e.StatusCode is HttpStatusCode.BadGateway or HttpStatusCode.GatewayTimeout)
            .WaitAndRetryAsync(RetryCount, _ => TimeSpan.FromSeconds(10))
            .ExecuteAsync(action);
    }
}
