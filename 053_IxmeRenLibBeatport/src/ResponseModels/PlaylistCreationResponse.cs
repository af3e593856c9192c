/*
 * Playlist data returned on creation, built on the name from TypeResponse: created and updated
 * dates, track count, visibility and ownership flags, follower count and total length. Type is
 * itself a nested TypeResponse, and LengthMs is kept as a string, not a number.
 */
using System;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class PlaylistCreationResponse : TypeResponse {
    
    [JsonProperty("created_date")]
    public DateTime CreatedDate { get; set; }
    
    [JsonProperty("updated_date")]
    public DateTime UpdatedDate { get; set; }
    
    [JsonProperty("track_count")]
    public int TrackCount { get; set; }
    
    [JsonProperty("type")]
    public TypeResponse Type { get; set; }
    
    [JsonProperty("length_ms")]
    public string LengthMs { get; set; }
    
    [JsonProperty("is_public")]
    public bool IsPublic { get; set; }
    
    [JsonProperty("is_owner")]
    public bool IsOwner { get; set; }
    
    [JsonProperty("followers")]
    public int Followers { get; set; }
}
