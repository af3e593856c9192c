/*
 * Downloads the page at the given address and returns the text of its first element with class
 * "title-title". The request asks for English content, and the shared retry policy repeats it
 * while the server answers 403.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Interfaces;
using Polly;
using Polly.Retry;
using RestSharp;

namespace IxmeRen.Lib.NetflixUrl;

public class NetflixParser : IMovieService
{
    /// <summary>
    /// A single static client serves every call of every instance.
    /// </summary>
    private static readonly RestClient _httpClient = new();

    /// <summary>
    /// Only 403 responses are retried, three times, three seconds apart; every other status is
    /// returned unchanged.
    /// </summary>
    private static readonly AsyncRetryPolicy<RestResponse> _retryPolicy = Policy
        .HandleResult<RestResponse>(r => r.StatusCode == HttpStatusCode.Forbidden)
        .WaitAndRetryAsync(3, _ => TimeSpan.FromSeconds(3));

    public async Task<string> GetMovieTitleByAddress(string address)
    {
        var request = new RestRequest(address);
        request.AddHeader("Accept-Language", "en-us,en;q=0.5");

        // If the final retry still gets 403, that response is parsed like any other.
        var response = await _retryPolicy.ExecuteAsync(() => _httpClient.ExecuteAsync(request));

        var doc = new HtmlDocument();
        doc.LoadHtml(response.Content);
        // First throws InvalidOperationException when no element carries the class, such as on an
        // error page.
        return doc.DocumentNode.Descendants()
            .Where(e => e.HasClass("title-title"))
            .First().InnerText;
    }
}
