/*
 * Entry point for one 7digital session. AuthorizeAsync must run first: it stores the cookie,
 * builds both parsers used by GetReleases and GetAlbumAsync, and checks the cookie by fetching
 * user details as JSON. JSON calls go through ExecuteRequestWithJsonResponse, which adds the
 * cookie and an X-Requested-With header, while the parsers fetch HTML with the cookie alone.
 * Calling AuthorizeAsync again replaces the cookie and both parsers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Lib._7Digital.Constants;
using IxmeRen.Lib._7Digital.Models;
using IxmeRen.Lib._7Digital.Models.Base;
using IxmeRen.Lib._7Digital.Models.ResponseModels;
using IxmeRen.Lib._7Digital.Parsers;
using IxmeRen.Shared.Sentry;
using Newtonsoft.Json;

namespace IxmeRen.Lib._7Digital;

public class _7DigitalApi
{
    private string _cookie;
    private ReleasesParser _releasesParser;
    private ReleaseTracksParser _releaseTracksParser;

    public async Task<UserDetailsResponse> AuthorizeAsync(string cookie)
    {
        // Returned as is when the request fails, so its Email stays null.
        var response = new UserDetailsResponse();
        
        Initialize(cookie);
        
        try
        {
            response = await ExecuteRequestWithJsonResponse<UserDetailsResponse>(_7DigitalConstants.GetUserDetailsEndpoint);
        }
        catch (Exception e)
        {
            // Unauthorized responses are not logged, every other exception is; in both cases the
            // method still returns normally.
            if (e is not HttpRequestException { StatusCode: HttpStatusCode.Unauthorized })
            {
                IxmeRenLogger.Logger.LogException(e, string.Empty);
            }
        }

        return response;
    }

    public Task<IEnumerable<_7DigitalItemBase>> GetReleases() =>
        _releasesParser.ParseItems();

    public Task<IEnumerable<_7DigitalTrack>> GetAlbumAsync(string albumHref)
    {
        // Relative album hrefs from the releases list become absolute here; the parser keeps this
        // value until the next call.
        _releaseTracksParser.AlbumHref = _7DigitalConstants.GetUrlFromApiHref(albumHref);
        
        return _releaseTracksParser.ParseItems();
    }

    public async Task<List<_7DigitalItemBase>> GetBasketAsync()
    {
        var basketResponse = await ExecuteRequestWithJsonResponse<BasketResponse>(_7DigitalConstants.GetBasketEndpoint);
        // A missing basket gives an empty list; exceptions from the request are not caught here.
        return basketResponse.Basket?.Items ?? new List<_7DigitalItemBase>();
    }

    private async Task<T> ExecuteRequestWithJsonResponse<T>(string endpoint)
    {
        using var downloader = new Downloader();

        var request = new HttpRequestMessage(HttpMethod.Get, endpoint);
        request.Headers.Add("Cookie", _cookie);
        // Only the JSON calls send this header; the HTML parsers do not.
        request.Headers.Add("X-Requested-With", "XMLHttpRequest");

        return await downloader.DownloadAsync<T>(request);
    }

    /// <summary>
    /// Both parsers capture the cookie when constructed, so they are rebuilt whenever it changes.
    /// </summary>
    private void Initialize(string cookie)
    {
        _cookie = cookie;
        _releasesParser = new ReleasesParser(_cookie);
        _releaseTracksParser = new ReleaseTracksParser(_cookie);
    }
}
