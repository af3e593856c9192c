/*
 * Request body that carries a list of ASINs together with the marketplace id and identity values
 * read from AmazonUser.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class GetTrackIdsByAsin : AmazonUser
    {
        public GetTrackIdsByAsin(List<string> asinList)
        {
            AsinList = asinList;
        }

        /// <summary>
        /// Holds the caller's list by reference, so later changes to that list appear when the body
        /// is serialized.
        /// </summary>
        [JsonProperty("asinList")]
        public List<string> AsinList { get; set; }

        //----- amazon class

        [JsonProperty("marketplaceId")]
        public new string NewMarketplaceId => MarketplaceId;


        [JsonProperty("customerId")]
        public new static string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new static string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new static string DeviceType2 => DeviceType;
    }
}
