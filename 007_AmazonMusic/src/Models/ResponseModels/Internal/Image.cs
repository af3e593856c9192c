/*
 * Holds one image's URL and size; an absent or null height or width stays null instead of 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AmazonMusic.Models.ResponseModels.Internal;

public class Image
{
    [JsonProperty("height")]
    public long? Height { get; set; }

    [JsonProperty("url")]
    public string Url { get; set; }

    [JsonProperty("width")]
    public long? Width { get; set; }
}
