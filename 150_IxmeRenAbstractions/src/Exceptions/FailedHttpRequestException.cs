using System;
using System.IO;
using System.Net;
using IxmeRen.Shared.Sentry.Attributes;
using RestSharp;

namespace IxmeRen.Abstractions.Exceptions
{
    /// <summary>
    /// A request got no successful answer. StatusCode is what retry policies and catch blocks
    /// test; it is 0 when no HTTP answer came at all (network failure, timeout).
    /// </summary>
    public class FailedHttpRequestException : Exception
    {
        [SentryEventAdditionalInfo]
        public HttpStatusCode StatusCode { get; }

        [SentryEventAdditionalInfo]
        public string? Url { get; }

        [SentryEventAdditionalInfo]
        public string? ResponseContent { get; }

        public FailedHttpRequestException(RestResponse response)
            : base(BuildMessage((int) response.StatusCode, response.ResponseUri?.ToString(), response.ErrorMessage),
                response.ErrorException)
        {
            StatusCode = response.StatusCode;
            Url = response.ResponseUri?.ToString();
            ResponseContent = response.Content;
        }

        /// <summary>
        /// Takes the status and the body of the failed answer, when the server sent one.
        /// </summary>
        public FailedHttpRequestException(WebException exception)
            : base(BuildMessage((int) ((exception.Response as HttpWebResponse)?.StatusCode ?? 0),
                exception.Response?.ResponseUri?.ToString(), exception.Message), exception)
        {
            if (exception.Response is HttpWebResponse httpResponse)
            {
                StatusCode = httpResponse.StatusCode;
            }

            Url = exception.Response?.ResponseUri?.ToString();
            ResponseContent = ReadBody(exception.Response);
        }

        private static string BuildMessage(int statusCode, string? url, string? error)
            => $"Request to {url} failed with status code {statusCode}" + (string.IsNullOrEmpty(error) ? "" : ": " + error);

        private static string? ReadBody(WebResponse? response)
        {
            try
            {
                using var stream = response?.GetResponseStream();
                if (stream is null || !stream.CanRead)
                {
                    return null;
                }

                using var reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
            catch (Exception)
            {
                // The body may already have been read by the thrower; the status is enough then.
                return null;
            }
        }
    }
}
