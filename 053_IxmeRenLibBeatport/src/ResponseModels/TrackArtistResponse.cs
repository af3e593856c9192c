/*
 * Artist as listed on a track or release, with image and slug.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class TrackArtistResponse : BeatportObjectResponse {
    
    [JsonProperty("image")]
    public ImageResponse Image { get; set; }
    
    [JsonProperty("slug")]
    public string Slug { get; set; }
}
