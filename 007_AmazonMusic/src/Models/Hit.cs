/*
 * Wraps one search hit and binds its document key to a Document.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class Hit
    {
        [JsonProperty("document")]
        public Document Document { get; set; }
    }
}
