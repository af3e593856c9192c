/*
 * Maps a plan with a nested ContractPeriod, currency code, promo flag, marketplace, plan id and
 * price.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class Plan
    {
        [JsonProperty("contractPeriod")]
        public ContractPeriod ContractPeriod { get; set; }

        [JsonProperty("currencyCode")]
        public string CurrencyCode { get; set; }

        [JsonProperty("isPromo")]
        public bool IsPromo { get; set; }

        [JsonProperty("marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty("planId")]
        public string PlanId { get; set; }

        /// <summary>
        /// A whole-number value with no unit given here; CurrencyCode is the only currency context,
        /// and null means the key was missing.
        /// </summary>
        [JsonProperty("price")]
        public long? Price { get; set; }
    }
}
