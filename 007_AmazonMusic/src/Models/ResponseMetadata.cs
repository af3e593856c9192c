/*
 * Carries one requestId string under the RequestId key.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class ResponseMetadata
    {
        [JsonProperty("RequestId")]
        public string RequestId { get; set; }
    }
}
