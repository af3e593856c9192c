/*
 * Artist entry from the followed-artists list, bound by Newtonsoft.Json to snake_case keys such as
 * bname and artist_id.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Jango.Models;

public class JangoArtist
{
    [JsonProperty("artist_id")]
    public string? Id { get; set; }

    [JsonProperty("bname")]
    public string? Name { get; set; }

    [JsonProperty("image_url")]
    public string? Image { get; set; }

    [JsonProperty("link")]
    public string? Url { get; set; }
}
