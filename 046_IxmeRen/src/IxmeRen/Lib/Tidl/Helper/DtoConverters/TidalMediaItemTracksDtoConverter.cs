/*
 * Converts playlist item lists into track DTOs that cover both audio tracks and videos. Both
 * sub-converters run on the same data and included items, and their outputs go to the map helper
 * together with the playlist entries.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;
using IxmeRen.Lib.Tidl.Models.Playlist;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalMediaItemTracksDtoConverter : DtoConverterBase<List<PlaylistTrackItem>, TidalTrackDto>
{
    protected override List<TidalTrackDto> ConvertToDtoInternal(List<RootDataModel<List<PlaylistTrackItem>>> data,
        List<ItemBase> included)
    {
        var flattenData = data.SelectMany(x => x.Data);
        // Each entry pairs the playlist item id with the media id from its meta, capturing the
        // playlist's order before conversion.
        var trackMap = flattenData
            .Select(x => new TidalPlaylistTrackEntry(x.Id, x.Meta.ItemId))
            .ToList();

        var tracks = new TidalTrackDtoConverter<List<PlaylistTrackItem>>().ConvertToDto(data, included);
        var videos = new TidalVideoDtoConverter<List<PlaylistTrackItem>>().ConvertToDto(data, included);
        // Tracks precede videos in this merged list, which is handed with trackMap to the map
        // helper.
        var mediaItems = tracks.Concat(videos).ToList();

        return PlaylistTrackMapHelper.GetPlaylistTracksByMap(trackMap, mediaItems);
    }
}
