/*
 * Turns album root models into album preview DTOs, filling in each album's artist name and cover
 * art from the included side items. Artists and artworks are pulled out of the included list once,
 * and each album's relationship ids then look them up.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalAlbumDtoConverter : DtoConverterBase<AlbumItem, TidalAlbumPreviewDto>
{
    protected override List<TidalAlbumPreviewDto> ConvertToDtoInternal(List<RootDataModel<AlbumItem>> data,
        List<ItemBase> included)
    {
        var artists = MediaItemsExtractor.ExtractMediaItems<ArtistItem>(included);
        var covers = MediaItemsExtractor.ExtractMediaItems<ArtworkItem>(included);

        return HandleConversion(data, x =>
        {
            // The artist relationship is resolved against the ids of the included artists, and the
            // result is then used as the key into that same artists map.
            var artist = ExtractRelatedId(x.Data.Relationships.Artists, artists.Keys);
            // Only the first cover-art reference is used; an empty list gives a null id, which is
            // still passed to ExtractCover.
            var cover = x.Data.Relationships.CoverArt.Datum.FirstOrDefault()?.Id;

            return new TidalAlbumPreviewDto
            {
                Id = x.Data.Id,
                Title = x.Data.Attributes.Title,
                Artist = artists[artist].Attributes.Name,
                CoverArts = ExtractCover(covers, cover),
                Year = x.Data.Attributes.ReleaseDate.Year
            };
        });
    }
}
