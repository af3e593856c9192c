/*
 * Request body for deleting tracks by id. The operation is fixed to deleteTracks, and the ids are
 * sent as trackIdList next to identity values read from AmazonUser.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class DelTracksById : AmazonUser
    {
        public DelTracksById( List<string> trackIdList)
        {
            TrackIdList = trackIdList;
            Operation = "deleteTracks";
        }
        [JsonProperty("customerId")]
        public new string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new string DeviceType2 => DeviceType;
        [JsonProperty("Operation")]
        public string Operation { get; set; }
        [JsonProperty("trackIdList")]
        public List<string> TrackIdList { get; set; }
    }
}
