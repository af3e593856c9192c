/*
 * Adds two browse-based readers: one returns a folder's subfolders minus the first entry, and one
 * wraps a folder's name and media list together with the requested id.
 */
using IxmeRen.Lib.UniversalMediaServer.Models;
using IxmeRen.Lib.UniversalMediaServer.Models.ResponseModels;

namespace IxmeRen.Lib.UniversalMediaServer.Endpoints.Base;

public class UmsWithTracksEndpoint : UmsEndpoint
{
    protected UmsWithTracksEndpoint(string uuid) : base(uuid)
    {
    }

    protected async Task<List<UmsMediaEntity>> GetFoldersById(string id)
    {
        var response = await Browse(id);
        var folders = response.Folders;
        // Drops the first folder, so five returned folders give four and an empty list stays
        // empty.
        return folders.Skip(1).ToList();
    }
    
    public async Task<UmsEntityWithTracks> GetEntityWithTracksById(string id)
    {
        var response = await Browse(id);

        var entity = new UmsEntityWithTracks
        {
            Id = id,
            Name = response.Name,
            Medias = response.Medias
        };

        return entity;
    }
}
