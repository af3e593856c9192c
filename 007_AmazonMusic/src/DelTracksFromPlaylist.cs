/*
 * Request body for removing entries from a playlist, with the operation preset to
 * removeTracksFromPlaylist. Customer, device and territory are settable properties copied from
 * AmazonUser when the object is built, so later changes to those shared values don't reach an
 * existing instance. The track ids go out as entryIds along with the playlist id and the version.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class DelTracksFromPlaylist : AmazonUser
    {
        public DelTracksFromPlaylist(string plId, List<string> trackIds, string Version)
        {
            playlistId = plId;
            entryIds = trackIds;
            version = Version;
        }
        /// actual data
        [JsonProperty("customerId")]
        public string customerId { get; set; }= CustomerId;
        [JsonProperty("deviceId")]
        public string deviceId { get; set; } = DeviceId;
        [JsonProperty("deviceType")]
        public string deviceType { get; set; } = DeviceType;
        [JsonProperty("musicTerritory")]
        public string musicTerritory { get; set; } = MusicTerritory;
        [JsonProperty("Operation")]
        public string Operation { get; set; } = "removeTracksFromPlaylist";

        [JsonProperty("playlistId")]
        public string playlistId { get; set; }

        [JsonProperty("version")]
        public string version { get; set; }

        [JsonProperty("entryIds")]
        public List<string> entryIds { get; set; }
    }

}
