/*
 * Maps purchase details: a currency, untyped deliveryRestrictions elements, an untyped owned value
 * and a price.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class Purchase
    {
        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("deliveryRestrictions")]
        public List<object> DeliveryRestrictions { get; set; }

        [JsonProperty("owned")]
        public object Owned { get; set; }

        /// <summary>
        /// The price is a string here, unlike the long? Price in Plan, so comparing the two needs
        /// parsing.
        /// </summary>
        [JsonProperty("price")]
        public string Price { get; set; }
    }
}
