/*
 * Lets a request be built in one chained expression. The string-body setter wraps the text in a
 * StringContent. Accept, Accept-Language and User-Agent all go through one private helper that
 * replaces any earlier value of that header.
 */
using System;
using System.Net.Http;
using System.Text;

namespace IxmeRen.Abstractions.Extensions;

/// <summary>
/// Fluent setters of a request's headers and body; each returns the same request.
/// </summary>
public static class HttpRequestMessageExtensions
{
    public static HttpRequestMessage WithContent(this HttpRequestMessage request, HttpContent content)
    {
        request.Content = content;
        return request;
    }

    public static HttpRequestMessage WithStringContent(this HttpRequestMessage request, string content,
        Encoding encoding, string mediaType)
        => request.WithContent(new StringContent(content, encoding, mediaType));

    public static HttpRequestMessage WithHost(this HttpRequestMessage request, string host)
    {
        request.Headers.Host = host;
        return request;
    }

    public static HttpRequestMessage WithAccept(this HttpRequestMessage request, string accept)
        => request.WithHeader("Accept", accept);

    public static HttpRequestMessage WithAcceptLanguage(this HttpRequestMessage request, string acceptLanguage)
        => request.WithHeader("Accept-Language", acceptLanguage);

    public static HttpRequestMessage WithUserAgent(this HttpRequestMessage request, string userAgent)
        => request.WithHeader("User-Agent", userAgent);

    /// <summary>
    /// The Uri constructor needs an absolute address; a relative or malformed one throws
    /// UriFormatException before the header is set.
    /// </summary>
    public static HttpRequestMessage WithReferer(this HttpRequestMessage request, string referer)
    {
        request.Headers.Referrer = new Uri(referer);
        return request;
    }

    /// <summary>
    /// Removing the header first makes a repeated call replace the value instead of adding a second
    /// one. TryAddWithoutValidation stores the text as given, and its boolean result is ignored.
    /// </summary>
    private static HttpRequestMessage WithHeader(this HttpRequestMessage request, string name, string value)
    {
        request.Headers.Remove(name);
        request.Headers.TryAddWithoutValidation(name, value);
        return request;
    }
}
