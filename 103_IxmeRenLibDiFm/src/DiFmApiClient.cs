/*
 * Wraps a remote music-service API. Authenticate posts the credentials as JSON and keeps the
 * returned user, and each later query puts that user's ApiKey into its URL. Each query method
 * builds an endpoint through Endpoints and fetches a JSON list with GetApiResources. For track
 * lists, it then unwraps the Track from each response. Authenticate must complete before any
 * query, because the queries read _currentUser without a check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.DiFm.Constants;
using IxmeRen.Lib.DiFm.Models;

namespace IxmeRen.Lib.DiFm;

public class DiFmApiClient
{
    /// <summary>
    /// Set by Authenticate and cleared by Logout; while it is null, each query method throws
    /// NullReferenceException on reading ApiKey.
    /// </summary>
    private DiFmUser _currentUser;

    public async Task<DiFmUser> Authenticate(Credentials credentials)
    {
        var request = RestSharpRequest.RequestPrepare(Endpoints.AuthUrl, RestSharp.Method.Post).WithJsonBody(credentials);

        _currentUser = await RestSharpRequest.ApiActionAsync<DiFmUser>(request);
        return _currentUser;
    }

    public void Logout()
    {
        _currentUser = null;
    }

    public async Task<List<DiFmTrack>> GetLikedTracks(ushort page = 1, ushort perPage = 100)
    {
        var endpoint = Endpoints.GetLikedTracks(_currentUser.ApiKey, page, perPage);
        var trackResponses = await GetApiResources<DiFmTrackResponse>(endpoint).ConfigureAwait(false);
        return ExtractTracks(trackResponses);
    }

    public Task<List<DiFmPlaylist>> GetFollowedPlaylists()
    {
        var endpoint = Endpoints.GetFollowedPlaylists(_currentUser.ApiKey);
        return GetApiResources<DiFmPlaylist>(endpoint);
    }

    public async Task<List<DiFmTrack>> GetPlaylistListenHistory(long playlistId)
    {
        var endpoint = Endpoints.GetPlaylistListenHistory(playlistId, _currentUser.ApiKey);
        var trackResponses = await GetApiResources<DiFmTrackResponse>(endpoint).ConfigureAwait(false);
        return ExtractTracks(trackResponses);
    }

    private Task<List<T>> GetApiResources<T>(string endpoint)
    {
        var request = RestSharpRequest.RequestPrepare(endpoint, RestSharp.Method.Get);
        return RestSharpRequest.ApiActionAsync<List<T>>(request);
    }

    /// <summary>
    /// Keeps the order and count of the responses; a response whose Track is null yields a null
    /// entry.
    /// </summary>
    private List<DiFmTrack> ExtractTracks(List<DiFmTrackResponse> trackResponses)
    {
        return trackResponses.Select(r => r.Track).ToList();
    }
}
