/*
 * Request body that sends a list of ASINs with a mode chosen from the account tier, plus identity
 * and territory values read from AmazonUser.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class InsertTracksByAsin : AmazonUser
    {
        public InsertTracksByAsin(List<string> asinList)
        {
            AsinList = asinList;
            // Chosen once, at construction. If IsUnlimited is true the mode is HAWKFIRE; if it is
            // false or null the mode is PRIME. A later change to IsUnlimited doesn't alter an
            // existing instance.
            Mode = AmazonUser.IsUnlimited.GetValueOrDefault() ? "HAWKFIRE" : "PRIME";
        }
        [JsonProperty("customerId")]
        public new static string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new static string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new static string DeviceType2 => DeviceType;

        //  actual data
        [JsonProperty("asinList")]
        public List<string> AsinList { get; set; }

        
        [JsonProperty("mode")]
        public string Mode { get; set; }

        [JsonProperty("musicTerritory")]
        public new string NewMusicTerritory => MusicTerritory;
    }
}
