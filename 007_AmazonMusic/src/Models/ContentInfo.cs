/*
 * Pairs a content-info instance id with a content source, both kept as plain strings.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class ContentInfo
    {
        [JsonProperty("contentInfoInstId")]
        public string ContentInfoInstId { get; set; }

        [JsonProperty("contentSrc")]
        public string ContentSrc { get; set; }
    }
}
