using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.Track;

/// <summary>
/// Service track model
/// </summary>
public class Song : ItemBase
{
    /// <summary>
    /// Track Dns and song author
    /// </summary>
    [JsonProperty("DNS")]
    public string Dns { get; set; }
    /// <summary>
    /// Track url Url and song url
    /// </summary>
    [JsonProperty("URL")]
    public string Url { get; set; }
    /// <summary>
    /// Track author and song author
    /// </summary>
    [JsonProperty("Artist")]
    public string Artist { get; set; }
}
