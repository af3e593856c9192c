/*
 * Image entry deserialized from JSON, keeping only its url field.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models
{
    public class JooxImage
    {
        [JsonProperty("url")]
        public string? Url { get; set; }
    }
}
