/*
 * Lists artist entries by browsing folder id "17" through the inherited helper, which drops the
 * first returned folder.
 */
using IxmeRen.Lib.UniversalMediaServer.Endpoints.Base;
using IxmeRen.Lib.UniversalMediaServer.Models;

namespace IxmeRen.Lib.UniversalMediaServer.Endpoints;

public class ArtistsEndpoint : UmsWithTracksEndpoint
{
    public ArtistsEndpoint(string uuid) : base(uuid)
    {
    }

    public Task<List<UmsMediaEntity>> GetArtists()
    {
        return GetFoldersById("17");
    }
}
