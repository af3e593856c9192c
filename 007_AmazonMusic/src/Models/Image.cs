/*
 * Describes one image by URL and size; Height and Width stay null when a response omits them.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class Image
    {
        [JsonProperty("height")]
        public long? Height { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("width")]
        public long? Width { get; set; }
    }
}
