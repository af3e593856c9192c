/*
 * Rebuilds a playlist's ordered track list: GetTrackEntries pairs each track id with the entry's
 * item id, and GetPlaylistTracksByMap copies each matching track DTO with that item id.
 */
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;
using IxmeRen.Lib.Tidl.Models.Playlist;

namespace IxmeRen.Lib.Tidl.Helper;

internal static class PlaylistTrackMapHelper
{
    public static List<TidalPlaylistTrackEntry> GetTrackEntries(PlaylistItem playlist) =>
        playlist.Relationships.Tracks.Datum.Select(x => new TidalPlaylistTrackEntry(x.Id, x.Meta.ItemId)).ToList();

    public static List<TidalTrackDto> GetPlaylistTracksByMap(
        List<TidalPlaylistTrackEntry> entries,
        List<TidalTrackDto> tracks)
    {
        // Track ids must be unique here, since ToDictionary throws on a repeated key.
        var tracksMap = tracks.ToDictionary(x => x.Id, x => x);

        // Entries keep playlist order and unmatched ids are dropped; a track listed twice, e.g.
        // (A,m1) and (A,m3), yields two copies with different item ids.
        return entries
            .Select(x =>
                tracksMap.TryGetValue(x.Id, out var track)
                    ? track.CopyWithMediaItemId(x.MediaItemId)
                    : null)
            .Where(x => x is not null)
            .ToList();
    }
}
