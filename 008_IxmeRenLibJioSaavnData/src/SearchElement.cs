using Newtonsoft.Json;

namespace IxmeRen.Lib.JioSaavn.Data;

/// <summary>
/// One search hit; Type names which of the data fields is filled.
/// </summary>
public class SearchElement
{
    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("track")]
    public TrackDto Track { get; set; }

    [JsonProperty("album")]
    public AlbumData Album { get; set; }

    [JsonProperty("artist")]
    public ArtistData Artist { get; set; }
}
