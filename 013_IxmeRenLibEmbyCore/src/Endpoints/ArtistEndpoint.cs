/*
 * Loads artists from /Artists, then gives each artist its tracks by grouping one full track
 * listing by artist id.
 */
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.Lib.Emby.Core.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.Emby.Core.Endpoints;

public class ArtistEndpoint: ItemEndpoint<Artist>
{
    private readonly TrackEndpoint _trackEndpoint;
    public ArtistEndpoint(RequestHelperBase requestHelper, TrackEndpoint trackEndpoint) : base(requestHelper)
    {
        _trackEndpoint = trackEndpoint;
    }

    public Task<ItemResponse<Artist>> GetArtistsResponse()
    {
        // Sends no query parameters, so the Fields list that GetItemsResponse adds is not
        // requested here.
        var request = RestSharpRequest.ApiActionAsync<ItemResponse<Artist>>(RequestHelper.BaseRequest("/Artists", Method.Get, new()));
        return request;
    }

    public async Task<List<Artist>?> GetArtists()
    {
        var result = await GetArtistsResponse();
        var artists = result.Items;
        
        SetImageLinkForList(artists);
        
        var tracks = await _trackEndpoint.GetAllTracks();
        // Each track yields one (track, artistId) pair per entry in ArtistItems, and the pairs are
        // grouped by id. A track with two artists therefore appears in both artists' lists.
        var artistTracks = tracks
            .SelectMany(track => track.ArtistItems.Select(artist => artist.Id), (track, artistId) => new{ track, artistId })
            .GroupBy(track => track.artistId)
            .ToDictionary(group => group.Key, group => group.Select(item => item.track).ToList());

        foreach (var artist in artists)
        {
            // Artists with no matching tracks keep the empty Tracks list they are created with.
            if(artistTracks.TryGetValue(artist.Id, out var value))
                artist.Tracks = value;
        }
        
        return artists;
    }
}
