/*
 * Generic converter that builds track DTOs from the tracks found in the included items, whatever
 * type the payload has. Track, artist, album and artwork lookups are extracted once. Each track's
 * album and artist relationships then give its album title, album cover and artist name. The
 * playlist and search album converters reuse it with their own payload types.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalTrackDtoConverter<TData> : DtoConverterBase<TData, TidalTrackDto>
{
    protected override List<TidalTrackDto> ConvertToDtoInternal(List<RootDataModel<TData>> data,
        List<ItemBase> included)
    {
        var tracks = MediaItemsExtractor.ExtractMediaItems<TrackItem>(included);
        var artists = MediaItemsExtractor.ExtractMediaItems<ArtistItem>(included);
        var albums = MediaItemsExtractor.ExtractMediaItems<AlbumItem>(included);
        var covers = MediaItemsExtractor.ExtractMediaItems<ArtworkItem>(included);

        // Conversion walks the tracks extracted from the included items, not the entries of data.
        return HandleConversion(tracks.Values, x =>
        {
            // The album is resolved against the included album ids, and the cover is taken from
            // that album, not from the track.
            var album = ExtractRelatedId(x.Relationships.Album, albums.Keys);
            var artist = ExtractRelatedId(x.Relationships.Artist, artists.Keys);
            var cover = albums[album].Relationships.CoverArt.Datum.FirstOrDefault()?.Id;

            // Year comes from CreatedAt, and AudioQuality is the first media tag, or null when the
            // list is empty.
            return new TidalTrackDto
            {
                Id = x.Id,
                Title = x.Attributes.Title,
                Album = albums[album].Attributes.Title,
                CoverArts = ExtractCover(covers, cover),
                Artist = artists[artist].Attributes.Name,
                Duration = x.Attributes.Duration,
                Year = x.Attributes.CreatedAt.Year,
                AudioQuality = x.Attributes.MediaTags.FirstOrDefault()
            };
        });
    }
}
