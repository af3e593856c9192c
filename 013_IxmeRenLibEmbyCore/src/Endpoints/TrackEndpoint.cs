/*
 * Fetches audio items in several ways and fills in their image links. A private cache filled by
 * FetchLocalTracks supports offline fuzzy Search. Search reads only that cache, so it returns
 * nothing until FetchLocalTracks has completed.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.Lib.Emby.Core.Models.ResponseModels;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using RestSharp;

namespace IxmeRen.Lib.Emby.Core.Endpoints;

public class TrackEndpoint: ItemEndpoint<Track>
{
    private readonly List<Track> _localTracks = new();
    
    public TrackEndpoint(RequestHelperBase requestHelper) : base(requestHelper)
    {
    }

    public async Task<List<Track>> GetAllTracks(string? query = null, int? limit = null)
    {
        // SearchTerm and Limit are added only when given. With neither, every audio item in the
        // library is requested.
        var queryParameters = new Dictionary<string, string> { };
        if (!string.IsNullOrEmpty(query)) queryParameters["SearchTerm"] = query;
        if (limit != null) queryParameters["Limit"] = limit.ToString()!;
        queryParameters = AddRecursiveToQueryParameters(queryParameters);
        queryParameters = AddIncludeItemTypesToQueryParameters(queryParameters, "Audio");
        
        var request = await GetItemsResponse(queryParameters);
        var result = request.Items;

        SetImageLinkForList(result);
        return result;
    }

    public async Task FetchLocalTracks()
    {
        var tracks = await GetAllTracks();
        // The cache is cleared only after the fetch succeeds, so a failed request leaves the
        // previous contents in place.
        _localTracks.Clear();
        _localTracks.AddRange(tracks);
    }

    public async Task<List<Track>> GetFavoriteTracks()
    {
        var queryParameters = new Dictionary<string, string>()
        {
            {"IsFavorite", "true"},
        };
        queryParameters = AddRecursiveToQueryParameters(queryParameters);
        queryParameters = AddIncludeItemTypesToQueryParameters(queryParameters, "Audio");
        
        var request = await GetItemsResponse(queryParameters);
        var result = request.Items;

        SetImageLinkForList(result);
        return result;
    }

    /// <summary>
    /// Recursive is not set, so only direct children of the parent are returned.
    /// </summary>
    public async Task<List<Track>> GetTracksByParentId(string parentId)
    {
        var queryParameters = new Dictionary<string, string>();
        queryParameters = AddParentIdToQueryParameters(queryParameters, parentId);
        queryParameters = AddIncludeItemTypesToQueryParameters(queryParameters, "Audio");
        
        var request = await GetItemsResponse(queryParameters);
        var result = request.Items;
        
        SetImageLinkForList(result);
        return result;
    }
    
    /// <summary>
    /// Uses the playlist items route, unlike the other queries. DeleteTracksFromPlaylist relies on
    /// the PlaylistItemId values read from these tracks.
    /// </summary>
    public async Task<List<Track>> GetTracksByPlaylistId(string playlistId)
    {
        var queryParameters = new Dictionary<string, string>()
        {
            {"userId", RequestHelper.UserId}
        };
        
        var request = await RestSharpRequest.ApiActionAsync<ItemResponse<Track>>(
           RequestHelper.BaseRequest(
               $"/Playlists/{playlistId}/Items",
               Method.Get,
               queryParameters)
        );
        var result = request.Items;
        
        SetImageLinkForList(result);
        return result;
    }

    /// <summary>
    /// Matches the query against the track name followed by its joined artists, using a similarity
    /// threshold of 65.0.
    /// </summary>
    public List<Track> Search(string query)
    {
        var result = _localTracks
            .Where(track => FuzzyStringSimilarity.IsFuzzyEqual(query, track.Name + " " + JoinManager.JoinArtists(track.Artists), 65.0m))
            .ToList();
        
        return result;
    }
}
