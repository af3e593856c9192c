/*
 * Request body for the account verification query, with no data of its own. It republishes
 * AmazonUser's IP address, territory and identity values under their JSON names.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class GetAccountVerification : AmazonUser
    {
        [JsonProperty("ipAddress")]
        public new string NewIpAddress => IpAddress;
        [JsonProperty("musicTerritory")]
        public new string NewMusicTerritory => MusicTerritory;
        [JsonProperty("customerId")]
        public new static string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new static string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new static string DeviceType2 => DeviceType;
    }
}
