/*
 * Builds a subscription query body; the constructor sets activeOnly to false and
 * includeIneligibleOffers to true, and the identity properties are static, reading AmazonUser's
 * shared values at each access.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class RetrieveSubscriptions : AmazonUser
    {
        public RetrieveSubscriptions()
        {
            this.ActiveOnly = false;
            this.IncludeIneligibleOffers = true;
        }

        [JsonProperty("includeIneligibleOffers")]
        public bool IncludeIneligibleOffers { get; set; }

        [JsonProperty("activeOnly")]
        public bool ActiveOnly { get; set; }

        [JsonProperty("customerId")]
        public static string CustomerId2 => AmazonUser.CustomerId;

        [JsonProperty("deviceId")]
        public static string DeviceId2 => AmazonUser.DeviceId;

        [JsonProperty("deviceType")]
        public static string DeviceType2 => AmazonUser.DeviceType;
    }
}
