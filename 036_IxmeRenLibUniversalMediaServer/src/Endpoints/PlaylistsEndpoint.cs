/*
 * Lists playlist entries by browsing folder id "16" through the inherited helper, which drops the
 * first returned folder.
 */
using IxmeRen.Lib.UniversalMediaServer.Endpoints.Base;
using IxmeRen.Lib.UniversalMediaServer.Models;

namespace IxmeRen.Lib.UniversalMediaServer.Endpoints;

public class PlaylistsEndpoint : UmsWithTracksEndpoint
{
    public PlaylistsEndpoint(string uuid) : base(uuid)
    {}

    public Task<List<UmsMediaEntity>> GetPlaylists()
    {
        return GetFoldersById("16");
    }
}
