/*
 * Holds customerId, marketplaceId and preferenceType as plain strings; none of them is parsed or
 * checked.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class PaymentsPreferenceKey
    {
        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty("preferenceType")]
        public string PreferenceType { get; set; }
    }
}
