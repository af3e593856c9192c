using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using IxmeRen.Lib.MixCloud.Models;
using Newtonsoft.Json;

namespace IxmeRen.Lib.MixCloud;

/// <summary>
/// Reads public playlists from the Mixcloud API.
/// </summary>
public class Client
{
    private const string ApiRoot = "https://api.mixcloud.com";

    private readonly HttpClient _httpClient = new();

    public Task<PlaylistDetailedResponse> GetPlaylistDetails(string slug, AuthorizationResponse author)
    {
        return GetAsync<PlaylistDetailedResponse>(PlaylistUrl(slug, author));
    }

    /// <summary>
    /// Follows the pages' "next" links until the last page, so every cloudcast of the playlist is
    /// returned, in the playlist's order.
    /// </summary>
    public async Task<List<Cloudcast>> GetCloudcastsFromPlaylist(string slug, AuthorizationResponse author)
    {
        var result = new List<Cloudcast>();
        var url = PlaylistUrl(slug, author) + "cloudcasts/";

        while (!string.IsNullOrEmpty(url))
        {
            var page = await GetAsync<CloudcastsResponse>(url);

            if (page?.Data != null)
                result.AddRange(page.Data);

            url = page?.Paging?.Next;
        }

        return result;
    }

    private static string PlaylistUrl(string slug, AuthorizationResponse author) =>
        $"{ApiRoot}/{author.User.UserName}/playlists/{slug}/";

    private async Task<T> GetAsync<T>(string url)
    {
        using var response = await _httpClient.GetAsync(url);
        response.EnsureSuccessStatusCode();

        return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
    }
}
