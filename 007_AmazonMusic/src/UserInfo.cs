using Newtonsoft.Json;

namespace AmazonMusic
{
    /// <summary>
    /// The signed-in session as the web player's config ("config.json") describes it: who the user
    /// is, on which device and realm, and the tokens each request carries.
    /// </summary>
    public class UserInfo
    {
        [JsonProperty("accessToken")]
        public string AccessToken { get; set; }

        [JsonProperty("csrf")]
        public CsrfToken Csrf { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("sessionId")]
        public string SessionId { get; set; }

        [JsonProperty("marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }

        [JsonProperty("displayLanguage")]
        public string CustomerLanguage { get; set; }

        [JsonProperty("ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// The site region ("NA", "EU", "FE") that the library paths start with.
        /// </summary>
        [JsonProperty("siteRegion")]
        public string Realm { get; set; }

        [JsonProperty("isUnlimited")]
        public bool IsUnlimited { get; set; }
    }

    public class CsrfToken
    {
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("ts")]
        public string Timestamp { get; set; }

        [JsonProperty("rnd")]
        public string Nonce { get; set; }
    }
}
