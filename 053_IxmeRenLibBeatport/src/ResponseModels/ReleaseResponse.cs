/*
 * Short release record used inside TrackResponse: the name from TypeResponse plus image, label and
 * slug.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class ReleaseResponse : TypeResponse {
    
    [JsonProperty("image")]
    public ImageResponse Image { get; set; }
    
    [JsonProperty("label")]
    public LabelResponse Label { get; set; }
    
    [JsonProperty("slug")]
    public string Slug { get; set; }
}
