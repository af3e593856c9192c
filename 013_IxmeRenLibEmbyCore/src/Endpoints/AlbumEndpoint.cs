/*
 * Loads all music albums and fills each one with its tracks, which are fetched by parent id.
 */
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.Lib.Emby.Core.Models.ResponseModels;

namespace IxmeRen.Lib.Emby.Core.Endpoints;

public class AlbumEndpoint: ItemEndpoint<Album>
{
    private readonly TrackEndpoint _trackEndpoint;
    public AlbumEndpoint(RequestHelperBase requestHelper, TrackEndpoint trackEndpoint) : base(requestHelper)
    {
        _trackEndpoint = trackEndpoint;
    }

    public Task<ItemResponse<Album>> GetAlbumsResponse()
    {
        // Recursive search limited to the MusicAlbum item type.
        var queryParameters = AddRecursiveToQueryParameters(new Dictionary<string, string>());
        queryParameters = AddIncludeItemTypesToQueryParameters(queryParameters, "MusicAlbum");
        var request = GetItemsResponse(queryParameters);
        return request;
    }

    public async Task<List<Album>?> GetAlbums()
    {
        var result = await GetAlbumsResponse();
        var albums = result.Items;
        
        SetImageLinkForList(albums);
        
        // Sends one request per album, one after another, so the time taken grows with the album
        // count.
        foreach (var album in albums)
            album.Tracks = await _trackEndpoint.GetTracksByParentId(album.Id);
        
        return albums;
    }
}
