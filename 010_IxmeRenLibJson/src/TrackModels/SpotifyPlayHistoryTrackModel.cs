/*
 * Describes one play-history JSON entry. Deserialization fails unless trackName and artistName are
 * present and non-null, while albumName and time may be absent.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Json.TrackModels;

public class SpotifyPlayHistoryTrackModel
{
    [JsonProperty("trackName", Required = Required.Always)]
    public string? Title { get; set; }
    
    [JsonProperty("artistName", Required = Required.Always)]
    public string? Artist { get; set; }
    
    [JsonProperty("albumName")]
    public string? Album { get; set; }
    
    [JsonProperty("time")]
    public string? Time { get; set; }
}
