/*
 * Binds the single nested object under the JSON key document.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AmazonMusic.Models.ResponseModels.Internal;

public class Hit
{
    [JsonProperty("document")]
    public Document Document { get; set; }
}
