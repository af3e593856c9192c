/*
 * Wraps the remote playlist operations: each public method builds a request model or a page query,
 * composes a URI from the endpoint constants, and passes it to Request.ApiAction. GetAsync first
 * collects every playlist page without tracks, then fetches each playlist's tracks concurrently
 * and attaches them by position. Both paging helpers recurse while the response carries a
 * non-empty Next link, appending each later page to the first page's list. The class keeps no
 * fields, so calls share no state.
 */
using IxmeRen.Lib.BeatSource.ApiModel.Request;
using IxmeRen.Lib.BeatSource.ApiModel.Response;
using IxmeRen.Lib.BeatSource.ClientBase;
using IxmeRen.Lib.BeatSource.Constants;
using IxmeRen.Lib.BeatSource.Model;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Lib.BeatSource.API;

public class PlaylistApi
{
    public async Task<bool> AddTracksAsync(string playListId, IEnumerable<string> trackIds)
    {
        var body = new AddTracksToPlayListRequest
        {
            TrackIds = trackIds.ToList()
        };

        // The {0} placeholder takes the playlist id, so "abc" gives
        // "v4/my/playlists/abc/tracks/bulk/".
        var url = string.Format(ApiEndpoints.AddTracksApiPath, playListId);
        var ret = await Request.ApiAction<AddTracksToPlayListResponse>(new Uri($"{ApiEndpoints.ApiUrl}/{url}"),
            Method.Post, body);

        // Success means a response whose PlayList is non-null; a null response yields false.
        return ret?.PlayList != null;
    }

    public Task DeleteAsync(string playListId)
    {
        // The base path ends in a slash, so id 42 gives "v4/my/playlists/42/", with the trailing
        // slash added after the id.
        return Request.ApiAction(new Uri($"{ApiEndpoints.ApiUrl}/{ApiEndpoints.GetMyPlaylistsApiPath}{playListId}/"), Method.Delete);
    }

    public Task UpdateAsync(string playListId, string playListName, bool isPublic = true)
    {
        var createRequest = new CreatePlayListRequest
        {
            IsPublic = isPublic,
            PlayListName = playListName
        };

        // The create model is reused as the PATCH body, so both name and is_public are sent;
        // isPublic resets to true when the caller omits it.
        return Request.ApiAction(new Uri($"{ApiEndpoints.ApiUrl}/{ApiEndpoints.GetMyPlaylistsApiPath}{playListId}/"), Method.Patch, createRequest);
    }

    public async Task<string> CreateAsync(string playListName, bool isPublic = true)
    {
        var body = new CreatePlayListRequest
        {
            PlayListName = playListName,
            IsPublic = isPublic
        };

        var response = await Request.ApiAction<IxmeRen.Lib.BeatSource.Model.Playlist>(new Uri($"{ApiEndpoints.ApiUrl}/{ApiEndpoints.CreatePlayListApiPath}"), Method.Post, body);
        // Null when no response came back.
        return response?.Id;
    }

    public async Task<List<IxmeRen.Lib.BeatSource.Model.Playlist>> GetAsync()
    {
        var playlists = await GetWithoutTracksAsync();
        // Task.WhenAll returns results in input order, so tracks[i] belongs to playlists[i] in the
        // loop below.
        var tracks = await Task.WhenAll(playlists.Select(x => GetPlayListTracksAsync(x.Id)));

        for (var i = 0; i < playlists.Count; i++)
        {
            playlists[i].AllTracks = tracks[i];
        }

        return playlists;
    }

    private async Task<List<IxmeRen.Lib.BeatSource.Model.Playlist>> GetWithoutTracksAsync(int page = 1, int perPage = 100)
    {
        var parameters = new Dictionary<string, string>
        {
            [ApiParameters.PageParameter] = page.ToString(),
            [ApiParameters.PerPageParameter] = perPage.ToString()
        };

        var ret = await Request.ApiAction<GetPlayListsResponse>(new Uri($"{ApiEndpoints.ApiUrl}/{ApiEndpoints.GetMyPlaylistsApiPath}"), Method.Get, null, parameters);

        var playlists = ret?.Playlists;
        if (!string.IsNullOrEmpty(ret?.Next))
        {
            // The prefix increment passes the next page, so page 1 requests page 2 with the same
            // page size.
            playlists?.AddRange(await GetWithoutTracksAsync(++page, perPage));
        }

        return playlists;
    }

    private async Task<List<Track>> GetPlayListTracksAsync(string playListId, int page = 1, int perPage = 100)
    {
        var parameters = new Dictionary<string, string>
        {
            [ApiParameters.PageParameter] = page.ToString(),
            [ApiParameters.PerPageParameter] = perPage.ToString() 
        };

        var url = string.Format(ApiEndpoints.PlayListTracksApiPath, playListId);

        var ret = await Request.ApiAction<GetPlayListTracksResponse>(new Uri($"{ApiEndpoints.ApiUrl}/{url}"), Method.Get, null, parameters);
        // Each result wraps a track, so the wrapper is dropped and only the Track is kept.
        var tracks = ret?.TrackItems?.Select(x => x.Track).ToList();

        if (!string.IsNullOrEmpty(ret?.Next))
        {
            tracks?.AddRange(await GetPlayListTracksAsync(playListId, ++page, perPage));
        }

        return tracks;
    }
}
