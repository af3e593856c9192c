/*
 * Reads, creates and deletes playlists and edits their entries. Track lists come from the shared
 * TrackEndpoint. Whether create and add requests carry a JSON or a URL-encoded body depends on
 * which RequestHelperBase subclass was injected.
 */
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.Lib.Emby.Core.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.Emby.Core.Endpoints;

public class PlaylistEndpoint: ItemEndpoint<Playlist>
{
    private readonly TrackEndpoint _trackEndpoint;
    public PlaylistEndpoint(RequestHelperBase requestHelper, TrackEndpoint trackEndpoint) : base(requestHelper)
    {
        _trackEndpoint = trackEndpoint;
    }

    public Task<ItemResponse<Playlist>> GetPlaylistsResponse()
    {
        var queryParameters = AddRecursiveToQueryParameters(new Dictionary<string, string>());
        queryParameters = AddIncludeItemTypesToQueryParameters(queryParameters, "Playlist");
        var request = GetItemsResponse(queryParameters);
        
        return request;
    }

    public async Task<List<Playlist>> GetPlaylists()
    {
        var result = await GetPlaylistsResponse();
        var playlists = result.Items;
        
        SetImageLinkForList(playlists);

        // Sends one playlist-items request per playlist, in sequence.
        foreach (var playlist in playlists)
            playlist.Tracks = await _trackEndpoint.GetTracksByPlaylistId(playlist.Id);

        return playlists;
    }

    public Task<Playlist> CreatePlaylist(string name, List<string> ids)
    {
        // The body encoding comes from the helper's SetRequestBody, which gives JSON or
        // URL-encoded form data.
        var request = RequestHelper.SetRequestBody(
            RequestHelper.BaseRequest("/Playlists", Method.Post, new Dictionary<string, string>()),
            new
            {
                Name = name,
                UserId = RequestHelper.UserId,
                MediaType = "Audio",
                Ids = ids
            }
        );
        
        return RestSharpRequest.ApiActionAsync<Playlist>(request);
    }

    public Task AddTracksToPlaylist(string playlistId, IEnumerable<string> currentIds, IEnumerable<string> newIds)
    {
        // The helper decides the route and whether currentIds are sent along with newIds.
        var request = RequestHelper.BuildTrackAdditionRequest(playlistId, currentIds, newIds);

        return RestSharpRequest.ApiActionAsync<object>(request);
    }

    public Task DeletePlaylist(string playlistId)
    {
        // The playlist is deleted as a generic item, with the user id passed as a query parameter.
        var queryParameters = AddUserIdToQueryParameters(new Dictionary<string, string>());
        var request = RestSharpRequest.ApiActionAsync<object>(
            RequestHelper.BaseRequest(
                $"/Items/{playlistId}",
                Method.Delete,
                queryParameters
            )
        );
        
        return request;
    }

    public async Task DeleteTracksFromPlaylist(string playlistId, List<string> trackIds)
    {
        // Removal works on playlist entry ids, not track ids, so the playlist is fetched first to
        // map each track id to its PlaylistItemId.
        var tracks = await _trackEndpoint.GetTracksByPlaylistId(playlistId);
        // A track that appears twice in the playlist contributes both entries. Ids not found in
        // the playlist are dropped, and if none match, entryIds is sent as an empty string.
        var playlistItemIds = tracks.Where(track => trackIds.Contains(track.Id)).Select(track => track.PlaylistItemId).ToList();
        var queryParameters = new Dictionary<string, string>
        {
            {"entryIds", string.Join(',', playlistItemIds)},
        };
        
        await RestSharpRequest.ApiActionAsync<object>(
            RequestHelper.BaseRequest(
                $"/Playlists/{playlistId}/Items",
                Method.Delete,
                queryParameters
            )
        );
    }
}
