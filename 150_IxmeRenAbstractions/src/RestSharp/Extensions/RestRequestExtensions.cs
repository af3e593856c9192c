using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RestSharp;

namespace IxmeRen.Abstractions.RestSharp.Extensions
{
    /// <summary>
    /// Chainable helpers that fill a request; each changes the request and returns it.
    /// </summary>
    public static class RestRequestExtensions
    {
        /// <summary>
        /// Sets each pair as a query parameter. A name that the request already holds gets the new
        /// value instead of a second entry, so one request can be resent page after page.
        /// </summary>
        public static RestRequest WithQueryParameters(this RestRequest request, IDictionary<string, string> parameters)
        {
            foreach (var (name, value) in parameters)
            {
                request.AddOrUpdateParameter(new QueryParameter(name, value));
            }

            return request;
        }

        /// <summary>
        /// Adds each pair as a header.
        /// </summary>
        public static RestRequest WithHeaders(this RestRequest request, IDictionary<string, string> headers)
        {
            foreach (var (name, value) in headers)
            {
                request.AddHeader(name, value);
            }

            return request;
        }

        /// <summary>
        /// Sets the body to JSON: a string is sent as it is, anything else is serialized with
        /// Newtonsoft.Json (property names as written or as their JsonProperty attributes say).
        /// </summary>
        public static RestRequest WithJsonBody(this RestRequest request, object body)
        {
            var json = body as string ?? JsonConvert.SerializeObject(body);
            request.AddStringBody(json, DataFormat.Json);
            return request;
        }

        /// <summary>
        /// Adds each pair as a form field (x-www-form-urlencoded body of a POST, PUT or PATCH; the
        /// query of a GET).
        /// </summary>
        public static RestRequest WithUrlencodedBody(this RestRequest request, IDictionary<string, string> body)
        {
            foreach (var (name, value) in body)
            {
                request.AddParameter(name, value);
            }

            return request;
        }

        /// <summary>
        /// Adds each public property of the object that has a value as a form field; a list becomes
        /// its items joined by commas.
        /// </summary>
        public static RestRequest WithUrlencodedBodyAsObject(this RestRequest request, object body)
        {
            foreach (var property in body.GetType().GetProperties())
            {
                var value = property.GetValue(body);
                if (value is null)
                {
                    continue;
                }

                var text = value is IEnumerable items and not string
                    ? string.Join(",", items.Cast<object>())
                    : value.ToString();
                request.AddParameter(property.Name, text);
            }

            return request;
        }

        /// <summary>
        /// Sets the raw bytes as the body (application/octet-stream).
        /// </summary>
        public static RestRequest WithBytesBody(this RestRequest request, byte[] bytes)
        {
            request.AddParameter(new BodyParameter("", bytes, "application/octet-stream"));
            return request;
        }

        /// <summary>
        /// Sends the pairs as cookies of the given domain, in one Cookie header. A request whose
        /// absolute URL is on another host does not get them.
        /// </summary>
        public static RestRequest WithCookies(this RestRequest request, IDictionary<string, string> cookies, string domain)
        {
            if (cookies.Count == 0 || !IsOnDomain(request.Resource, domain))
            {
                return request;
            }

            request.AddHeader("Cookie", string.Join("; ", cookies.Select(x => x.Key + "=" + x.Value)));
            return request;
        }

        /// <summary>
        /// Sets the timeout of this request, in milliseconds.
        /// </summary>
        public static RestRequest WithTimeout(this RestRequest request, int milliseconds)
        {
            request.Timeout = milliseconds;
            return request;
        }

        private static bool IsOnDomain(string resource, string domain)
        {
            if (!Uri.TryCreate(resource, UriKind.Absolute, out var uri))
            {
                // A path relative to the client's base URL: the caller's client is on the domain.
                return true;
            }

            var host = uri.Host;
            var bare = domain.TrimStart('.');
            return host.Equals(bare, StringComparison.OrdinalIgnoreCase)
                   || host.EndsWith("." + bare, StringComparison.OrdinalIgnoreCase);
        }
    }
}
