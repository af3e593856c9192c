/*
 * Followed artist or label from the API, adding a count and an image.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class ArtistResponse : TypeResponse
{
    [JsonProperty("count")]
    public int Count { get; set; }
        
    [JsonProperty("image")]
    public ImageResponse Image { get; set; }
}
