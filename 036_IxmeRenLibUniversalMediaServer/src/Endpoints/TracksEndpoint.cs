/*
 * Returns the media items, not the folders, of browse id "15". It derives from the plain base, so
 * it has no per-entity track lookup.
 */
using IxmeRen.Lib.UniversalMediaServer.Endpoints.Base;
using IxmeRen.Lib.UniversalMediaServer.Models;

namespace IxmeRen.Lib.UniversalMediaServer.Endpoints;

public class TracksEndpoint : UmsEndpoint
{
    public TracksEndpoint(string uuid) : base(uuid)
    {}

    public Task<List<UmsMediaEntity>> GetFavorites()
    {
        return GetMediasById("15");
    }

    private async Task<List<UmsMediaEntity>> GetMediasById(string id)
    {
        var response = await Browse(id);
        return response.Medias;
    }
}
