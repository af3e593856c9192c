/*
 * Label data adding an image and a slug to the name from TypeResponse.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class LabelResponse : TypeResponse 
{
    [JsonProperty("image")]
    public ImageResponse Image { get; set; }
    
    [JsonProperty("slug")]
    public string Slug { get; set; }
}
