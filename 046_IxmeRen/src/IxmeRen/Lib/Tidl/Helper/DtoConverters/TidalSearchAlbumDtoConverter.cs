/*
 * Builds full album DTOs for search results by pairing album previews with their tracks. The album
 * collection converter and the generic track converter each run over the same data and included
 * items. The track ids listed in each included album's relationships then pick out the matching
 * converted tracks.
 */
using IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Items.MediaItems;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters;

internal class TidalSearchAlbumDtoConverter : DtoConverterBase<List<ItemBase>, TidalAlbumDto>
{
    protected override List<TidalAlbumDto> ConvertToDtoInternal(List<RootDataModel<List<ItemBase>>> data, List<ItemBase> included)
    {
        var converter = new TidalAlbumCollectionDtoConverter();
        var trackConverter = new TidalTrackDtoConverter<List<ItemBase>>();
        var albums = converter.ConvertToDto(data, included);
        
        // Maps each included album id to its track relationship ids, which stay a lazy sequence
        // until enumerated below.
        var albumsTracks = MediaItemsExtractor.ExtractMediaItems<AlbumItem>(included)
            .ToDictionary(x => x.Key, x => x.Value.Relationships.Tracks.Datum.Select(e => e.Id));
        
        // DistinctBy comes before ToDictionary because ToDictionary throws on a duplicate key, for
        // example when the same track id is converted twice.
        var tracks = trackConverter.ConvertToDto(data, included)
            .DistinctBy(x => x.Id)
            .ToDictionary(x => x.Id, x => x);
        
        return albums.Select(x =>
        {
            // Track ids with no converted track are dropped and the album's relationship order is
            // kept; the indexer needs every preview id to be an included album.
            var albumTracks = albumsTracks[x.Id]
                .Select(m => tracks.TryGetValue(m, out var t) ? t : null)
                .Where(y => y != null)
                .ToList();
            
            return new TidalAlbumDto(x, albumTracks);
        }).ToList();
    }
}
