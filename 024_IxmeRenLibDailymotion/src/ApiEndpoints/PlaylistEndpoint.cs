/*
 * Fetches the signed-in user's Dailymotion playlists and the videos in each, page by page.
 * GetAllAsync sends a paged request for the owner's playlists, then for each playlist in turn
 * awaits a second paged request for its videos and stores the result in Tracks. RetryRequest does
 * the paging for both: it adds a page number to the same request object on each pass and keeps
 * calling the shared DailymotionApiClient while the response reports more. DailymotionClient
 * creates this endpoint only after a user has been set on that client.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Dailymotion.Constants;
using IxmeRen.Lib.Dailymotion.Models;
using IxmeRen.Lib.Dailymotion.Models.Responses;
using RestSharp;
using RestSharpRequest = IxmeRen.Abstractions.RestSharp.RestSharpRequest;

namespace IxmeRen.Lib.Dailymotion.ApiEndpoints;

public class PlaylistEndpoint : ClientBase
{
    private DailymotionApiClient _client;

    /// <summary>
    /// Sent as the "limit" query value, so each page holds up to 100 items.
    /// </summary>
    private const int DailymotionMaxItemsPerRequest = 100;

    public PlaylistEndpoint(DailymotionApiClient client)
    {
        _client = client;
    }

    public async Task<List<Playlist>> GetAllAsync()
    {
        var query = new Dictionary<string, string>
        {
            { "limit", DailymotionMaxItemsPerRequest.ToString() },
        };

        RestRequest request = RestSharpRequest.RequestPrepare(Constants.Endpoints.GetPlaylists())
            .WithQueryParameters(query);

        var playlists = await RetryRequest<Playlist>(request);

        foreach (var playlist in playlists)
        {
            // Awaited one playlist at a time, so a user with N playlists costs at least N extra
            // paged request chains.
            var tracks = await GetTracksByPlaylistId(playlist.Id);
            playlist.Tracks = tracks;
        }

        return playlists;
    }

    public Task<List<Track>> GetTracksByPlaylistId(string playlistId)
    {
        // The playlist id goes both into the URL path and into an "id" query value.
        var query = new Dictionary<string, string>
        {
            { "id", playlistId },
            { "limit", DailymotionMaxItemsPerRequest.ToString() },
        };

        RestRequest request = RestSharpRequest.RequestPrepare(Constants.Endpoints.GetVideosByPlaylistId(playlistId))
            .WithQueryParameters(query);

        return RetryRequest<Track>(request);
    }

    public async Task<List<T>> RetryRequest<T>(RestRequest request)
    {
        // Pages are numbered from 1. For example, 250 items at 100 per page are fetched as pages
        // 1, 2 and 3, and the loop stops when page 3 reports no more.
        var pageCounter = 1;
        bool HasMore = false;

        List<T> entities = new List<T>();

        do
        {
            var query = new Dictionary<string, string>
            {
                { "page", pageCounter.ToString() },
            };

            // This modifies the caller's request object on every pass rather than building a new
            // one.
            request.WithQueryParameters(query);

            DataResponse<T> dailymotionResponse = await _client.ApiActionAsync<DataResponse<T>>(request);

            HasMore = dailymotionResponse.HasMore;
            entities.AddRange(dailymotionResponse.Data);
            pageCounter++;
        }
        while (HasMore);

        return entities;
    }
}
