using Newtonsoft.Json;

namespace IxmeRen.Lib.JioSaavn.Data;

/// <summary>
/// A song as an album or song list gives it: its id and title, with album, duration and artists
/// under "more_info".
/// </summary>
public class TrackDto
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("more_info")]
    public MoreInfo MoreInfo { get; set; }
}
