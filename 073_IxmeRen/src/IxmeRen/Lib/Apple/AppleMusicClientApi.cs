/*
 * Builds RestSharp requests for the Apple Music API, sends them on the shared client after copying
 * cookies onto it, and turns each response into a typed result or a specific exception. Both
 * public ApiAction overloads build a request and hand it to HandleRequest. HandleRequest wraps the
 * private ApiAction in a Polly policy that retries only on AppleInternalServerError, waiting ten
 * seconds between tries. Any other failure reaches the caller on the first attempt.
 */
using IxmeRen.Lib.Apple.Exceptions;
using IxmeRen.Lib.Apple.Models;
using IxmeRen.Lib.Apple.Enum;
using RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using Polly;
using IxmeRen.Shared.Json;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;
using System.Net;
using Newtonsoft.Json;
using IxmeRen.Abstractions.Localization;
using System.Text;
using System.IO.Compression;
using System.Linq;

namespace IxmeRen.Lib.Apple
{
    // This class is used to post-process communication with the apple api. We retry on any internal service error
    internal class AppleMusicClientApi : AppleMusicClient
    {
        /// <summary>
        /// These are retries after the first attempt, so a persistent internal service error makes
        /// four calls in total before the exception reaches the caller.
        /// </summary>
        private const int RetryCount = 3;

        static AppleMusicClientApi()
        {
            Client = new RestClient();
        }

        public static Task<T> ApiAction<T>(Uri uri, Method method, Dictionary<string, string> parameters,
            Dictionary<string, string> sHeader, bool isnonjson)
        {
            // The parameters go in a form-encoded body, and the default headers are applied before
            // the caller's headers.
            var request = new RestRequest(uri, method)
                .WithUrlencodedBody(parameters)
                .WithHeaders(HeadersDictionary)
                .WithHeaders(sHeader);

            UpdateCookie(request);

            return HandleRequest<T>(request, isnonjson);
        }

        public static Task<T> ApiAction<T>(Uri uri, Method method, object body, Dictionary<string, string> sHeader)
        {
            var request = new RestRequest(uri, method)
                .WithHeaders(HeadersDictionary)
                .WithHeaders(sHeader);

            // A null body sends the request with no JSON payload.
            if (body is not null)
            {
                request = request.WithJsonBody(body);
            }

            UpdateCookie(request);

            return HandleRequest<T>(request, false);
        }

        private static Task<T> HandleRequest<T>(RestRequest request, bool isNonJson = false)
        {
            // Once the third retry also fails, the last AppleInternalServerError is rethrown to
            // the caller.
            return Policy
                .Handle<AppleInternalServerError>()
                .WaitAndRetryAsync(RetryCount, retryCount => TimeSpan.FromSeconds(10))
                .ExecuteAsync(() => ApiAction<T>(request, isNonJson));
        }

        private static async Task<T> ApiAction<T>(RestRequest request, bool isnonjson = false)
        {
            var response = await Client.ExecuteAsync(request);
            var url = request.Resource;
            string content;

            if (response.IsSuccessful)
            {
                // The reply is decoded from its raw bytes as UTF-8.
                content = Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length);

                if (!isnonjson)
                {
                    return DeserializeObject<T>(content);
                }
                else
                {
                    // When T is string, the text comes back unchanged; other types go through
                    // IConvertible conversion from the string.
                    return (T)Convert.ChangeType(content, typeof(T));
                }
                
            } 
            
            // The 429 check runs before the body is parsed, so rate limiting gets its own
            // exception whatever the body holds.
            if (response.StatusCode == HttpStatusCode.TooManyRequests)
            {
                throw new AppleRateLimitedException($"Rate limited: {response.ErrorMessage}");
            }

            // Only the first entry in the error list decides the exception. An empty body or "{}"
            // gives null here and falls through to the default branch.
            var responseError = DeserializeObject<AppleResponse>(response.Content)?.Errors?.FirstOrDefault();

            switch (responseError?.Code)
            {
                case AppleApiErrorCode.UserDoesNotHaveActiveSubscription:
                    throw new AppleUserSubscriptionException(responseError.Detail);
                case AppleApiErrorCode.InternalServiceError:
                    throw new AppleInternalServerError(responseError.Detail);
                case AppleApiErrorCode.NotFoundError:
                    throw new AppleNotFoundError(responseError.Detail);
                default:
                    // For example, a 502 with an empty body gives an empty ErrorCode, and the
                    // message falls back to RestSharp's ErrorMessage.
                    var errorMessage = responseError?.Detail ?? response.ErrorMessage;
                    var statusCode = response.StatusCode.ToString();
                    var errorCode = responseError?.Code.ToString();
                    
                    throw new AppleApiException(
                        LocalizationProvider.CurrentLocalization.FailedResponseMessage,
                        $"Url: {url}, StatusCode: {statusCode}, ErrorCode: {errorCode}, Body: {response.Content}, ErrorMessage: {errorMessage}");
            }
        }

        private static void UpdateCookie(RestRequest request)
        {
            // Cookies are added to the shared client rather than to the request, so each call
            // re-adds every cookie from the container.
            foreach (Cookie cookie in CContainer?.GetAllCookies() ?? new CookieCollection())
                Client.AddCookie(cookie.Name, cookie.Value, cookie.Path, cookie.Domain);
        }

        private static T DeserializeObject<T>(string content)
        {
            // An empty string or "{}" returns default(T), which is null for reference types,
            // without calling the serializer.
            if (string.IsNullOrEmpty(content) || content.Equals("{}"))
                return default;

            try
            {
                return IxmeRen.Shared.Json.JsonSerializer.Deserialize<T>(content);
            }
            catch (JsonReaderException)
            {
                // Only malformed JSON is wrapped, keeping the raw content and the target type
                // name; other exception types pass through unchanged.
                throw new Exceptions.JsonParsingException(content, typeof(T).Name);
            }
        }
    }
}
