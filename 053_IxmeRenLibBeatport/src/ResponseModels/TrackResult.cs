/*
 * Wrapper holding one track under the JSON key track.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class TrackResult
{
    [JsonProperty("track")]
    public TrackResponse Track { get; set; }

}
