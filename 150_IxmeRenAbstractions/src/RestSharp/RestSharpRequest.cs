using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp.Extensions;
using Newtonsoft.Json;
using RestSharp;

namespace IxmeRen.Abstractions.RestSharp
{
    /// <summary>
    /// Builds and sends the program's REST requests. A call without a client goes through one
    /// shared client; parts with their own base URL, cookies or options pass theirs.
    /// </summary>
    public static class RestSharpRequest
    {
        private static readonly RestClient DefaultClient = new();

        /// <summary>
        /// A request for the absolute URL, GET unless another method is given.
        /// </summary>
        public static RestRequest RequestPrepare(this string url, Method method = Method.Get)
            => new(url, method);

        /// <inheritdoc cref="RequestPrepare(string, Method)"/>
        public static RestRequest RequestPrepare(Uri url, Method method = Method.Get)
            => new(url, method);

        /// <summary>
        /// Sends the request and returns the response as it came, so the caller reads its status,
        /// body, bytes and cookies. Throws <see cref="FailedHttpRequestException"/> only when the
        /// server gave no usable answer: no answer at all (network failure, timeout), 429 Too Many
        /// Requests or a 5xx server error, which the callers' retry policies wait on. Any other
        /// status, 4xx included, is returned for the caller to inspect.
        /// </summary>
        public static async Task<RestResponse> ApiActionRaw(this RestRequest request, RestClient? client = null,
            CancellationToken token = default)
        {
            var response = await (client ?? DefaultClient).ExecuteAsync(request, token);

            token.ThrowIfCancellationRequested();

            var status = (int) response.StatusCode;
            if (status == 0 || status == (int) HttpStatusCode.TooManyRequests || status >= 500)
            {
                throw new FailedHttpRequestException(response);
            }

            return response;
        }

        /// <inheritdoc cref="ApiActionRaw(RestRequest, RestClient?, CancellationToken)"/>
        public static Task<RestResponse> ApiActionRaw(RestRequest request, CancellationToken token)
            => ApiActionRaw(request, null, token);

        /// <summary>
        /// Sends the request and returns its JSON body deserialized with Newtonsoft.Json (default
        /// for an empty body). Any unsuccessful status throws <see cref="FailedHttpRequestException"/>
        /// with the status code; a body that does not fit T throws Newtonsoft's exception.
        /// </summary>
        public static async Task<T> ApiActionAsync<T>(RestRequest request, RestClient? client = null)
        {
            var response = await (client ?? DefaultClient).ExecuteAsync(request);

            if (!response.IsSuccessful)
            {
                throw new FailedHttpRequestException(response);
            }

            return JsonConvert.DeserializeObject<T>(response.Content ?? string.Empty)!;
        }

        /// <summary>
        /// Sends a request to the URL with the given method (GET by default) and headers.
        /// </summary>
        public static Task<T> ApiActionAsync<T>(Uri url, Method method = Method.Get,
            Dictionary<string, string>? headers = null)
        {
            var request = RequestPrepare(url, method);
            if (headers is not null)
            {
                request.WithHeaders(headers);
            }

            return ApiActionAsync<T>(request);
        }

        /// <summary>
        /// Sends a request to the URL with the given method and headers, and body as JSON.
        /// </summary>
        public static Task<T> ApiActionAsync<T>(Uri url, Method method, object body,
            Dictionary<string, string> headers)
            => ApiActionAsync<T>(RequestPrepare(url, method).WithHeaders(headers).WithJsonBody(body));
    }
}
