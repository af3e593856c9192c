/*
 * Image reference with a fixed uri and a separate dynamic_uri string.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class ImageResponse
{
    [JsonProperty("uri")]
    public string Uri { get; set; }
    
    [JsonProperty("dynamic_uri")]
    public string DynamicUri { get; set; }
}
