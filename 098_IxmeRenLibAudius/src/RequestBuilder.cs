/*
 * Builds absolute request URLs by putting a fixed API root in front of each endpoint, so endpoints
 * must start with a slash.
 */
using IxmeRen.Shared.Json;
using System.Net;
using IxmeRen.Lib.Audius.Api;

namespace IxmeRen.Lib.Audius;

public class RequestBuilder
{
    private const string ApiRoot = "https://discoveryprovider3.audius.co";

    public string BuildRequest(string endpoint)
    {
        return ApiRoot + endpoint;
    }

    /// <summary>
    /// Downloads the host URL list and returns the data array parsed as AudiusUrlsResponse.
    /// </summary>
    [Obsolete("Some APIs don't work properly. Now we use constant api root.")]
    public async Task<List<string>> GetApiUrls()
    {
        using WebClient client = new WebClient();
        return JsonSerializer.Deserialize<AudiusUrlsResponse>
            (await client.DownloadStringTaskAsync("https://api.audius.co")).Urls;
    }
}
