/*
 * Turns an album preview into a full album by copying its fields and attaching a track list.
 */
using IxmeRen.Lib.Tidl.Models.Dto.Base.Interfaces;

namespace IxmeRen.Lib.Tidl.Models.Dto;

/// <summary>
/// An album with its tracks.
/// </summary>
public class TidalAlbumDto : TidalAlbumPreviewDto, ITidalDtoWithTracks
{
    public TidalAlbumDto(TidalAlbumPreviewDto preview, List<TidalTrackDto> tracks)
    {
        Id = preview.Id;
        Title = preview.Title;
        Artist = preview.Artist;
        // Shares the preview's array rather than copying it.
        CoverArts = preview.CoverArts;
        Year = preview.Year;
        Tracks = tracks;
    }

    public List<TidalTrackDto> Tracks { get; set; }
}
