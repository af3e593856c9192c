/*
 * Builds artist DTOs from root models whose payload is a list of items, taking each name and
 * profile art from the included artists and artworks.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalArtistDtoConverter : DtoConverterBase<List<ItemBase>, TidalArtistDto>
{
    protected override List<TidalArtistDto> ConvertToDtoInternal(List<RootDataModel<List<ItemBase>>> data,
        List<ItemBase> included)
    {
        var artists = MediaItemsExtractor.ExtractMediaItems<ArtistItem>(included);
        var profileArts = MediaItemsExtractor.ExtractMediaItems<ArtworkItem>(included);
        // The item lists of all root models are merged into one, and DistinctBy on Id keeps only
        // the first occurrence, so an artist returned in two pages gives one DTO.
        var flattenData = data.SelectMany(x => x.Data).DistinctBy(x => x.Id).ToList();

        return HandleConversion(flattenData, x =>
        {
            // Each data item id is used directly as the key into the included artists, so every
            // data item needs a matching included artist.
            var artist = artists[x.Id];
            var profileArt = artist.Relationships.ProfileArt.Datum.FirstOrDefault()?.Id;

            return new TidalArtistDto
            {
                Id = artist.Id,
                Title = artist.Attributes.Name,
                ProfileArts = ExtractCover(profileArts, profileArt)
            };
        });
    }
}
