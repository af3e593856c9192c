using IxmeRen.Lib.Tidl.Models.Dto.Base;

namespace IxmeRen.Lib.Tidl.Models.Dto;

/// <summary>
/// A track, or a video standing in a playlist as a track. MediaItemId is the id of its playlist
/// entry, set only for playlist tracks.
/// </summary>
public class TidalTrackDto : TidalDtoBase
{
    public string Album { get; set; }

    public string Artist { get; set; }

    public string[] CoverArts { get; set; } = Array.Empty<string>();

    public TimeSpan Duration { get; set; }

    public int Year { get; set; }

    public string AudioQuality { get; set; }

    public string MediaItemId { get; set; }

    /// <summary>
    /// A copy of the track for one playlist entry, so a track listed twice keeps both entry ids.
    /// </summary>
    public TidalTrackDto CopyWithMediaItemId(string mediaItemId)
    {
        var copy = (TidalTrackDto)MemberwiseClone();
        copy.MediaItemId = mediaItemId;
        return copy;
    }
}
