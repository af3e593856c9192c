using IxmeRen.Lib.HDtracks.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.HDtracks.Models;

/// <summary>
/// Track entry from an album's "tracks" array; it shares id, name and cover fields with albums.
/// </summary>
public class HDtracksTrack : HDtracksMusicItem
{
    /// <summary>
    /// Gets or sets the main artist of the track.
    /// </summary>
    [JsonProperty("mainArtist")]
    public string MainArtist { get; set; }

    /// <summary>
    /// Gets or sets the duration of the track.
    /// </summary>
    [JsonProperty("duration")]
    public double Duration { get; set; }

    /// <summary>
    /// Read from the "album" field as a plain string, not as a nested album object.
    /// </summary>
    [JsonProperty("album")]
    public string Album { get; set; }
}
