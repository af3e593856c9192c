/*
 * Holds the two string fields, contentInfoInstId and contentSrc, of a Metadata record's albumList
 * object.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class MetadataAlbumList
    {
        [JsonProperty("contentInfoInstId")]
        public string ContentInfoInstId { get; set; }

        [JsonProperty("contentSrc")]
        public string ContentSrc { get; set; }
    }
}
