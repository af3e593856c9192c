/*
 * Maps single-playlist root models to playlist preview DTOs, one per root model in input order,
 * with cover art taken from the included artworks.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalPlaylistDtoConverter : DtoConverterBase<PlaylistItem, TidalPlaylistPreviewDto>
{
    protected override List<TidalPlaylistPreviewDto> ConvertToDtoInternal(List<RootDataModel<PlaylistItem>> data,
        List<ItemBase> included)
    {
        var covers = MediaItemsExtractor.ExtractMediaItems<ArtworkItem>(included);

        return data.Select(x =>
        {
            // The null-conditional step at each level lets a playlist with no relationships, cover
            // art or datum list still convert, with a null cover id.
            var cover = x.Data.Relationships?.CoverArt?.Datum?.FirstOrDefault()?.Id;

            return new TidalPlaylistPreviewDto
            {
                Id = x.Data.Id,
                Title = x.Data.Attributes.Name,
                Description = x.Data.Attributes.Description,
                AccessType = x.Data.Attributes.AccessType,
                CoverArts = ExtractCover(covers, cover)
            };
        }).ToList();
    }
}
