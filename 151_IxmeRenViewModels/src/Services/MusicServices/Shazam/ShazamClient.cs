using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Shazam.Models.RequestModels;
using IxmeRen.Lib.Shazam.Models.ResponseModels;
using Newtonsoft.Json;
using RestSharp;

namespace IxmeRen.ViewModels.Services.MusicServices.Shazam;

/// <summary>
/// A Shazam account's library through the requests and answers of 061's models (no part holds Shazam's client): the
/// device registers (ConfigureRequestModel: its inid and token), Shazam sends a sign-in link to the user's e-mail
/// (SendEmailRequestModel), and a link (that one, or a shared library's) gives the library's pages of tags
/// (TracksIdResponseModel, each page naming the next); a tag's song is read by its key. Songs are searched by their
/// keys (SearchResultResponseModel).
/// </summary>
public class ShazamClient
{
    private const string ApiUrl = "https://amp.shazam.com/";
    private const string ConfigureUrl = ApiUrl + "configuration/v1/configure";
    private const string SendEmailUrl = ApiUrl + "auth/v1/email/signin";
    private const string SearchUrl = "https://www.shazam.com/services/search/v4/en-US/US/web/search";
    private const string SongUrl = "https://www.shazam.com/discovery/v5/en-US/US/web/-/track/";

    private RequestDataResponseModel _device;

    /// <summary>
    /// The library's first page (the sign-in link).
    /// </summary>
    public string LibraryUrl { get; private set; }

    /// <summary>
    /// Asks Shazam to send a sign-in link to the e-mail.
    /// </summary>
    public async Task SendSignInLinkAsync(string email)
    {
        var device = await RegisterAsync();
        var body = new SendEmailRequestModel
        {
            Callback = ApiUrl,
            Email = email,
            Locale = "en-US",
            UserAgent = "SHAZAM",
            Inid = device.Inid
        };
        await RestSharpRequest.ApiActionRaw(RestSharpRequest.RequestPrepare(SendEmailUrl, Method.Post).WithJsonBody(body));
    }

    /// <summary>
    /// Opens the library that the link (from the sign-in e-mail, or a shared library's) gives; its first page must
    /// read as a page of tags.
    /// </summary>
    public async Task SignInWithLinkAsync(string link)
    {
        var uri = new Uri(link);
        await GetPageAsync(uri.ToString());
        LibraryUrl = uri.ToString();
    }

    /// <summary>
    /// The library's songs, page after page.
    /// </summary>
    public async Task<List<ShazamSong>> GetLibraryAsync()
    {
        var keys = new List<string>();
        for (var url = LibraryUrl; !string.IsNullOrEmpty(url);)
        {
            var page = await GetPageAsync(url);
            keys.AddRange(page?.Events?.Select(x => x?.Tag?.Key).Where(x => !string.IsNullOrEmpty(x)) ?? Enumerable.Empty<string>());
            url = page?.Next?.Url == url ? null : page?.Next?.Url;
        }

        return (await Task.WhenAll(keys.Distinct().Select(GetSongAsync))).ToList();
    }

    public async Task<List<ShazamSong>> SearchAsync(string query)
    {
        var request = RestSharpRequest.RequestPrepare(SearchUrl).AddQueryParameter("term", query)
            .AddQueryParameter("types", "songs").AddQueryParameter("limit", "10");
        var result = await RestSharpRequest.ApiActionAsync<SearchResultResponseModel>(request);
        var keys = result?.Tracks?.Hits?.Select(x => x.Key).Where(x => !string.IsNullOrEmpty(x)) ?? Enumerable.Empty<string>();
        return (await Task.WhenAll(keys.Select(GetSongAsync))).ToList();
    }

    public Task<ShazamSong> GetSongAsync(string key) =>
        RestSharpRequest.ApiActionAsync<ShazamSong>(RestSharpRequest.RequestPrepare(SongUrl + Uri.EscapeDataString(key)));

    private Task<TracksIdResponseModel> GetPageAsync(string url) =>
        RestSharpRequest.ApiActionAsync<TracksIdResponseModel>(RestSharpRequest.RequestPrepare(url));

    /// <summary>
    /// Registers this device once (its inid and token).
    /// </summary>
    private async Task<RequestDataResponseModel> RegisterAsync()
    {
        if (_device == null)
        {
            var inid = Guid.NewGuid().ToString("N");
            var request = RestSharpRequest.RequestPrepare(ConfigureUrl, Method.Post).WithJsonBody(new ConfigureRequestModel(inid));
            _device = await RestSharpRequest.ApiActionAsync<RequestDataResponseModel>(request) ?? new RequestDataResponseModel();
            _device.Inid ??= inid;
        }

        return _device;
    }
}

/// <summary>
/// A song as Shazam describes it: its key, title and artist (subtitle), and the sections of its details (the album
/// and year among the song section's metadata).
/// </summary>
public class ShazamSong
{
    [JsonProperty("key")] public string Key { get; set; }

    [JsonProperty("title")] public string Title { get; set; }

    [JsonProperty("subtitle")] public string Subtitle { get; set; }

    [JsonProperty("isrc")] public string Isrc { get; set; }

    [JsonProperty("sections")] public List<SectionResponseModel> Sections { get; set; }

    public string Metadata(string title) => Sections?.Where(x => x?.Metadata != null).SelectMany(x => x.Metadata)
        .FirstOrDefault(x => string.Equals(x.Title, title, StringComparison.OrdinalIgnoreCase))?.Text;
}
