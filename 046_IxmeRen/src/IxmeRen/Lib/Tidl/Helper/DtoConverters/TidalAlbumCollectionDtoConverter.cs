/*
 * Builds album preview DTOs for the user's album collection from the included resources. Albums,
 * artworks and artists are first indexed by id. HandleConversion then maps each album, looking up
 * its cover and its artist name in those indexes.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalAlbumCollectionDtoConverter : DtoConverterBase<List<ItemBase>, TidalAlbumPreviewDto>
{
    protected override List<TidalAlbumPreviewDto> ConvertToDtoInternal(
        List<RootDataModel<List<ItemBase>>> data,
        List<ItemBase> included)
    {
        var albums = MediaItemsExtractor.ExtractMediaItems<AlbumItem>(included);
        var covers = MediaItemsExtractor.ExtractMediaItems<ArtworkItem>(included);
        var artists = MediaItemsExtractor.ExtractMediaItems<ArtistItem>(included);

        return HandleConversion<AlbumItem>(albums.Values, x =>
        {
            // Holds the id of the album's first cover-art relationship, or null when it has none;
            // it is passed with the artworks to ExtractCover.
            var artistId = x.Relationships.CoverArt.Datum.FirstOrDefault()?.Id;
            var artistItemId = ExtractRelatedId(x.Relationships.Artists, artists.Keys);

            return new TidalAlbumPreviewDto
            {
                Id = x.Id,
                Title = x.Attributes.Title,
                CoverArts = ExtractCover(covers, artistId),
                Artist = artists[artistItemId].Attributes.Name,
                Year = x.Attributes.ReleaseDate.Year
            };
        });
    }
}
