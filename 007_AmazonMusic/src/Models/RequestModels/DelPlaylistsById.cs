/*
 * Builds the JSON body for the "removePlaylists" operation. It carries the playlist ids to remove
 * plus customer, device and territory values taken from UserInfo.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class DelPlaylistsById
    {
        public DelPlaylistsById(IEnumerable<string> playlistsIdList, UserInfo info)
        {
            // The id sequence is kept as given. A lazily evaluated IEnumerable is only enumerated
            // when the serializer writes "playlistIds", and duplicates are sent as they are.
            PlaylistsIdList = playlistsIdList;
            Operation = "removePlaylists";
            CustomerId = info.CustomerId;
            DeviceId = info.DeviceId;
            DeviceType = info.DeviceType;
            MusicTerritory = info.MusicTerritory;
        }

        /// <summary>
        /// This is expression-bodied, so every instance sends the same literal and callers cannot
        /// change it.
        /// </summary>
        [JsonProperty("contentSubscriptionMode")]
        public string ContentSubscriptionMode => "HF";

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }

        [JsonProperty("Operation")]
        public string Operation { get; set; }

        [JsonProperty("playlistIds")]
        public IEnumerable<string> PlaylistsIdList { get; set; }
    }
}
