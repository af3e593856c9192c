/*
 * Carries the values sent for an account verification call: the caller's IP address, music
 * territory, customer id, device id and device type. Each is copied once from UserInfo with no
 * transformation.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models.RequestModels
{
    public class GetAccountVerification
    {
        public GetAccountVerification(UserInfo info)
        {
            IpAddress = info.IpAddress;
            MusicTerritory = info.MusicTerritory;
            CustomerId = info.CustomerId;
            DeviceId = info.DeviceId;
            DeviceType = info.DeviceType;
        }

        [JsonProperty("ipAddress")]
        public string IpAddress { get; set; }

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }
    }
}
