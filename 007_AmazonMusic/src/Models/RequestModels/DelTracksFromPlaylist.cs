/*
 * Builds the JSON body that removes entries from one playlist. It combines the playlist id, the
 * entry ids, a caller-supplied version string, and customer, device and territory values from
 * UserInfo.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class DelTracksFromPlaylist
    {
        /// <summary>
        /// A property initializer sets this, and it runs before the constructor body. The operation
        /// therefore stays fixed unless a caller overwrites it afterwards.
        /// </summary>
        [JsonProperty("Operation")]
        public string Operation { get; set; } = "removeTracksFromPlaylist";

        public DelTracksFromPlaylist(string plId, IEnumerable<string> trackIds, string version, UserInfo info)
        {
            PlaylistId = plId;
            // The parameter is named trackIds but is sent under the "entryIds" key.
            EntryIds = trackIds;
            Version = version;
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

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }

        [JsonProperty("playlistId")]
        public string PlaylistId { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("entryIds")]
        public IEnumerable<string> EntryIds { get; set; }
    }
}
