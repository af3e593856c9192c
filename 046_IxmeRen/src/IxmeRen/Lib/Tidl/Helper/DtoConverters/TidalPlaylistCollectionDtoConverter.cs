/*
 * Produces playlist preview DTOs for a playlist collection response, reading the playlists from
 * the included items. Each playlist's first cover-art reference is resolved against the included
 * artworks.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalPlaylistCollectionDtoConverter : DtoConverterBase<List<ItemBase>, TidalPlaylistPreviewDto>
{
    protected override List<TidalPlaylistPreviewDto> ConvertToDtoInternal(List<RootDataModel<List<ItemBase>>> data,
        List<ItemBase> included)
    {
        // Both the playlists and their artworks are taken from the included items.
        var playlists = MediaItemsExtractor.ExtractMediaItems<PlaylistItem>(included);
        var covers = MediaItemsExtractor.ExtractMediaItems<ArtworkItem>(included);

        // This maps with a plain Select instead of HandleConversion, giving one DTO per extracted
        // playlist.
        return playlists.Values.Select(x =>
        {
            // An empty cover-art list gives a null id, which is passed on to ExtractCover.
            var cover = x.Relationships.CoverArt.Datum.FirstOrDefault()?.Id;

            return new TidalPlaylistPreviewDto
            {
                Id = x.Id,
                Title = x.Attributes.Name,
                Description = x.Attributes.Description,
                AccessType = x.Attributes.AccessType,
                CoverArts = ExtractCover(covers, cover)
            };
        }).ToList();
    }
}
