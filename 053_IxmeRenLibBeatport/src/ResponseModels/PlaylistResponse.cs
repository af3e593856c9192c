/*
 * Full playlist view that adds bpm range, genres, keys and release image lists to the creation
 * fields it inherits.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class PlaylistResponse : PlaylistCreationResponse {
    
    [JsonProperty("bpm_range")]
    public int[] BpmRange { get; set; }
    
    [JsonProperty("genres")]
    public string[] Genres { get; set; }
    
    [JsonProperty("keys")]
    public string[] Keys { get; set; }
    
    [JsonProperty("release_images")]
    public string[] ReleaseImages { get; set; }
}
