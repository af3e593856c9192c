/*
 * Generic converter that turns the videos in the included items into the same track DTO that audio
 * uses, so both kinds can share one list. Each video needs an included artist, but its album is
 * optional. When the album is among the included albums, it supplies the title and cover.
 * Otherwise the video's own thumbnail is used and the album title stays null.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalVideoDtoConverter<TData> : DtoConverterBase<TData, TidalTrackDto>
{
    protected override List<TidalTrackDto> ConvertToDtoInternal(List<RootDataModel<TData>> data,
        List<ItemBase> included)
    {
        var videos = MediaItemsExtractor.ExtractMediaItems<VideoItem>(included);
        var artists = MediaItemsExtractor.ExtractMediaItems<ArtistItem>(included);
        var albums = MediaItemsExtractor.ExtractMediaItems<AlbumItem>(included);
        var covers = MediaItemsExtractor.ExtractMediaItems<ArtworkItem>(included);

        return HandleConversion(videos.Values, x =>
        {
            // The artist is resolved against the included artist ids, and the result indexes the
            // artists map when the DTO is built.
            var artist = ExtractRelatedId(x.Relationships.Artist, artists.Keys);
            string? albumTitle = null;
            string[]? coverArts;
            // The album relationship may be absent, in which case the id is null.
            var albumId = x.Relationships.Album?.Datum.FirstOrDefault()?.Id;
            
            // A video whose album id "A" is among the included albums gets that album's title and
            // cover. A video with no album, or with an id missing from the included albums, takes
            // the thumbnail branch, because TryGetValue does not fail on a missing key.
            if (albumId != null && albums.TryGetValue(albumId, out var album))
            {
                albumTitle = album.Attributes.Title;
                var coverId = album.Relationships.CoverArt?.Datum.FirstOrDefault()?.Id;
                coverArts = ExtractCover(covers, coverId);
            }
            else
            {
                // In the fallback, a missing thumbnail relationship or an empty list gives a null
                // cover id.
                var coverId = x.Relationships.Thumbnail?.Datum.FirstOrDefault()?.Id;
                coverArts = ExtractCover(covers, coverId);
            }

            // Year comes from ReleaseDate, and AudioQuality is not set here, so it keeps its
            // default.
            return new TidalTrackDto
            {
                Id = x.Id,
                Title = x.Attributes.Title,
                Album = albumTitle,
                CoverArts = coverArts,
                Artist = artists[artist].Attributes.Name,
                Duration = x.Attributes.Duration,
                Year = x.Attributes.ReleaseDate.Year
            };
        });
    }
}
