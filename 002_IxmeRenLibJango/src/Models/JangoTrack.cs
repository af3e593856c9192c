/*
 * Track entry shared by favourites and search results, bound by Newtonsoft.Json to camelCase keys
 * such as songId and albumImage.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Jango.Models;

public class JangoTrack
{
    [JsonProperty("songId")]
    public string? Id { get; set; }

    [JsonProperty("songName")]
    public string? Title { get; set; }

    [JsonProperty("artistName")]
    public string? Artist { get; set; }

    [JsonProperty("albumName")]
    public string? Album { get; set; }

    [JsonProperty("albumImage")]
    public string? Image { get; set; }
}
