/*
 * Request body for removing playlists by id. The constructor fixes the operation to
 * removePlaylists, and the subscription mode is always the literal HF. Customer, device and
 * territory come from AmazonUser each time their instance properties are read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class DelPlaylistsById : AmazonUser
    {
        public DelPlaylistsById(List<string> playlistsIdList)
        {
            PlaylistsIdList = playlistsIdList;
            Operation = "removePlaylists";
        }
        [JsonProperty("contentSubscriptionMode")]
        public string ContentSubscriptionMode => "HF";
        [JsonProperty("customerId")]
        public new string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new string DeviceType2 => DeviceType;
        [JsonProperty("musicTerritory")]
        public new string MusicTerritory2 => MusicTerritory;
        [JsonProperty("Operation")]
        public string Operation { get; set; }
        [JsonProperty("playlistIds")]
        public List<string> PlaylistsIdList { get; set; }
    }
}
