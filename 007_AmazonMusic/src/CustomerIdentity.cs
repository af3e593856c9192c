/*
 * Maps a JSON identity block of device, session and customer identifiers into plain strings, with
 * no validation.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class CustomerIdentity
    {
        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("sessionId")]
        public string SessionId { get; set; }
        [JsonProperty("customerId")]
        public string CustomerId { get; set; }
    }
}
