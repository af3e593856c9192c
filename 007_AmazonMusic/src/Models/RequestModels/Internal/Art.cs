/*
 * Describes an image with nullable dimensions, separate "url", "URL" and "artUrl" keys, and a
 * "__type" tag. Keys absent from the JSON leave their properties null.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models.RequestModels.Internal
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
