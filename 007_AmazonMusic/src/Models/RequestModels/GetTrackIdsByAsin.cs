/*
 * Builds the request that maps catalog ASINs to track ids. It pairs the ASIN list with the
 * marketplace id and with customer and device identity taken from UserInfo.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class GetTrackIdsByAsin
    {
        public GetTrackIdsByAsin(IEnumerable<string> asinList, UserInfo info)
        {
            // The sequence is stored by reference, and an empty one is sent as an empty array.
            AsinList = asinList;
            CustomerId = info.CustomerId;
            DeviceId = info.DeviceId;
            MarketplaceId = info.MarketplaceId;
            DeviceType = info.DeviceType;
        }

        [JsonProperty("asinList")]
        public IEnumerable<string> AsinList { get; set; }

        [JsonProperty("marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }
    }
}
