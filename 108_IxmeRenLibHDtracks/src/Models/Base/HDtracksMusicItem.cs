using Newtonsoft.Json;

namespace IxmeRen.Lib.HDtracks.Models.Base;

/// <summary>
/// Base for albums and tracks; holds the id, name and cover fields both carry.
/// </summary>
public class HDtracksMusicItem
{
    /// <summary>
    /// Gets or sets the Id of the music item.
    /// </summary>
    [JsonProperty("id")]
    public string Id { get; set; }

    /// <summary>
    /// Display name of the album or track.
    /// </summary>
    [JsonProperty("name")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the Id of the cover associated with the music item.
    /// </summary>
    [JsonProperty("cover")]
    public string CoverId { get; set; }
}
