/*
 * Lists album entries by browsing folder id "18" through the inherited helper, which drops the
 * first returned folder.
 */
using IxmeRen.Lib.UniversalMediaServer.Endpoints.Base;
using IxmeRen.Lib.UniversalMediaServer.Models;

namespace IxmeRen.Lib.UniversalMediaServer.Endpoints;

public class AlbumsEndpoint : UmsWithTracksEndpoint
{
    public AlbumsEndpoint(string uuid) : base(uuid)
    {
    }

    public Task<List<UmsMediaEntity>> GetAlbums()
    {
        return GetFoldersById("18");
    }
}
