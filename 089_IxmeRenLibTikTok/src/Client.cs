/*
 * Loads a paged track list by requesting the base URL with a start index appended, 30 more per
 * request, and joining the raw JSON array responses. Requests continue until one returns exactly
 * "[]". The combined text is then turned into a single array and deserialized into TrackInfo
 * objects.
 */
using IxmeRen.Lib.TikTok.Constants;
using IxmeRen.Lib.TikTok.Helpers;
using IxmeRen.Abstractions;
using IxmeRen.Shared.Json;

namespace IxmeRen.Lib.TikTok;

public class Client
{
    const int numberOfSongsPerQuery = 30;

    public async Task<List<TrackInfo>> LoadTikTok(string baseUrl)
    {
        string tracksJson = await GetAllTracksJson(baseUrl).ConfigureAwait(false);
        return JsonSerializer.Deserialize<List<TrackInfo>>(tracksJson);
    }

    private async Task<string> GetAllTracksJson(string baseUrl)
    {
        int firstSongIndex = 0;
        string fullResponse = string.Empty;
        string url;
        string tikTokResponse;

        do
        {
            // The index is appended directly to baseUrl, so successive requests end in 0, 30, 60
            // and so on.
            url = $"{baseUrl}{firstSongIndex}";

            tikTokResponse = await GetTikTokResponse(url).ConfigureAwait(false);
            fullResponse += tikTokResponse;
            firstSongIndex += numberOfSongsPerQuery;
        }
        while (tikTokResponse != "[]");
        //this is a hack to get the full list of the tracks, without having to parse 
        //all the track info and combine them
        return fullResponse.Replace("][", ",");
    }

    private async Task<string> GetTikTokResponse(string url)
    {
        using Downloader client = new();
        // Each page request creates its own Downloader and disposes it when the request completes.
        return await client.DownloadStringAsync(url);
    }
}
