using Newtonsoft.Json;

namespace IxmeRen.Lib.MixCloud.Models;

/// <summary>
/// One upload (show or mix) of a playlist.
/// </summary>
public class Cloudcast
{
    [JsonProperty("key")]
    public string Key { get; set; }

    [JsonProperty("url")]
    public string Url { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    /// <summary>
    /// Seconds.
    /// </summary>
    [JsonProperty("audio_length")]
    public int AudioLength { get; set; }

    [JsonProperty("user")]
    public User User { get; set; }
}
