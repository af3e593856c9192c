/*
 * Fetches an item's info, then fills its Tracks by paging the root's "song" path with the same id
 * key and value.
 */
using IxmeRen.Lib.KuGou.Models;

namespace IxmeRen.Lib.KuGou.Endpoints;

public abstract class ItemWithTracksEndpoint<T> : ItemEndpoint<T> where T : ItemWithTracks
{
    public override async Task<T> GetItemById(string id)
    {
        var item = await base.GetItemById(id);
        item.Tracks = await TrackEndpoint.GetTracksByPlaylistId(EndpointRoot, IdParameterName, id);
        return item;
    }
}
