/*
 * Builds the JSON body for the "deleteTracks" operation: a sequence of track ids plus customer and
 * device identity copied from UserInfo, with no territory field.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class DelTracksById
    {
        public DelTracksById(IEnumerable<string> trackIdList, UserInfo info)
        {
            TrackIdList = trackIdList;
            CustomerId = info.CustomerId;
            DeviceType = info.DeviceType;
            DeviceId= info.DeviceId;
            Operation = "deleteTracks";
        }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("Operation")]
        public string Operation { get; set; }

        /// <summary>
        /// An empty sequence still serializes as an empty JSON array. Nothing here checks that at
        /// least one id is present.
        /// </summary>
        [JsonProperty("trackIdList")]
        public IEnumerable<string> TrackIdList { get; set; }
    }
}
