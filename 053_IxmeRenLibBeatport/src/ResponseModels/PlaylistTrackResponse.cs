/*
 * One playlist entry: the track, its position in the list and a tombstoned flag.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class PlaylistTrackResponse : BaseResponse {
    
    [JsonProperty("position")]
    public int Position { get; set; }
    
    [JsonProperty("track")]
    public TrackResponse Track { get; set; }
    
    [JsonProperty("tombstoned")]
    public bool Tombstoned { get; set; }
}
