using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.Track;

/// <summary>
/// Track model
/// </summary>
public class SearchTrack
{
    /// <summary>
    /// Track author and song author
    /// </summary>
    [JsonProperty("art")]
    public string Artist { get; set; }
    /// <summary>
    /// Track Dns and song author
    /// </summary>
    [JsonProperty("dns")]
    public string Dns { get; set; }
    /// <summary>
    /// Track name track and song title
    /// </summary>
    [JsonProperty("txt")]
    public string Title { get; set; }
    /// <summary>
    /// Unique track identifier
    /// </summary>
    [JsonProperty("imu")]
    public int SongId { get; set; }
    /// <summary>
    /// Track url Url and song url
    /// </summary>
    [JsonProperty("url")]
    public string Url { get; set; }
}
