/*
 * Holds one image reference with optional size; url and URL map to separate properties, and
 * Newtonsoft prefers an exact-case key match, so each JSON spelling fills its own property.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class Art
    {
        [JsonProperty("height")]
        public long? Height { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("width")]
        public long? Width { get; set; }

        [JsonProperty("artUrl")]
        public string ArtUrl { get; set; }

        [JsonProperty("__type")]
        public string Type { get; set; }

        [JsonProperty("URL")]
        public string URL { get; set; }
    }
}
