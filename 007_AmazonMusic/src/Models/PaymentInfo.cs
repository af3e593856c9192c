/*
 * Wraps a single PaymentsPreferenceKey object under its JSON key.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class PaymentInfo
    {
        [JsonProperty("paymentsPreferenceKey")]
        public PaymentsPreferenceKey PaymentsPreferenceKey { get; set; }
    }
}
