using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace IxmeRen.Abstractions;

/// <summary>
/// Sends HTTP requests and reads their bodies. A status other than success throws
/// HttpRequestException.
/// </summary>
public class Downloader : IDisposable
{
    private readonly HttpClient _client = new();

    public static HttpRequestMessage BuildRequestMessage(HttpMethod method, string url)
        => new(method, url);

    public Task<string> DownloadStringAsync(string url)
        => DownloadStringAsync(BuildRequestMessage(HttpMethod.Get, url));

    public async Task<string> DownloadStringAsync(HttpRequestMessage request)
    {
        using var response = await _client.SendAsync(request).ConfigureAwait(false);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// The body deserialized from JSON.
    /// </summary>
    public async Task<T> DownloadAsync<T>(HttpRequestMessage request)
        => JsonConvert.DeserializeObject<T>(await DownloadStringAsync(request).ConfigureAwait(false));

    public void Dispose() => _client.Dispose();
}
