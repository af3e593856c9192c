/*
 * Turns a playlist preview into a full playlist by copying its fields and attaching the track
 * list.
 */
using IxmeRen.Lib.Tidl.Models.Dto.Base.Interfaces;

namespace IxmeRen.Lib.Tidl.Models.Dto;

/// <summary>
/// A playlist with its tracks in playlist order.
/// </summary>
public class TidalPlaylistDto : TidalPlaylistPreviewDto, ITidalDtoWithTracks
{
    public TidalPlaylistDto(TidalPlaylistPreviewDto preview, List<TidalTrackDto> tracks)
    {
        Id = preview.Id;
        Title = preview.Title;
        Description = preview.Description;
        AccessType = preview.AccessType;
        // Shares the preview's array rather than copying it, so changes to one show in the other.
        CoverArts = preview.CoverArts;
        Tracks = tracks;
    }

    public List<TidalTrackDto> Tracks { get; set; }
}
