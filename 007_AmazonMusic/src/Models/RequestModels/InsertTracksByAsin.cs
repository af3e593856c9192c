/*
 * Builds the request that adds catalog tracks to the library by ASIN. It includes customer, device
 * and territory values and a mode string chosen from the user's subscription flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class InsertTracksByAsin
    {
        public InsertTracksByAsin(IEnumerable<string> asinList, UserInfo info)
        {
            AsinList = asinList;
            // IsUnlimited true sends "HAWKFIRE" and false sends "PRIME"; this constructor can
            // produce no other value.
            Mode = info.IsUnlimited ? "HAWKFIRE" : "PRIME";
            CustomerId = info.CustomerId;
            DeviceId = info.DeviceId;
            DeviceType = info.DeviceType;
            MusicTerritory = info.MusicTerritory;
        }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("asinList")]
        public IEnumerable<string> AsinList { get; set; }

        [JsonProperty("mode")]
        public string Mode { get; set; }

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }
    }
}
