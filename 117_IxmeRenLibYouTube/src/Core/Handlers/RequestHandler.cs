/*
 * Shared async retry policy that retries only a FailedHttpRequestException with status 503. It
 * retries up to 3 more times with a fixed 3-second wait, so a request gets at most 4 attempts.
 */
using IxmeRen.Abstractions.Exceptions;
using Polly;
using Polly.Retry;
using System;
using System.Net;

namespace IxmeRen.Lib.YouTube.Core.Handlers;

public static class RequestHandler
{
    private const int RetryCooldownSeconds = 3;
    private const int RetryCount = 3;

    public static readonly AsyncRetryPolicy RetryPolicy = Policy
        .Handle<FailedHttpRequestException>(x => x.StatusCode == HttpStatusCode.ServiceUnavailable)
        .WaitAndRetryAsync(RetryCount, _ => TimeSpan.FromSeconds(RetryCooldownSeconds));
}
