/*
 * Request body that fetches playlists by id one page at a time. The constructor fixes the
 * operation to getPlaylistsByIdV2 and takes the ids and a page token. The identity and territory
 * values are read from AmazonUser.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic
{
    public class GetPlaylistsByIdV2 : AmazonUser
    {
        public GetPlaylistsByIdV2(List<string> playlistIds, string token)
        {
            Operation = "getPlaylistsByIdV2";
            PlaylistIds = playlistIds;
            PageToken = token;
        }
        [JsonProperty("customerId")]
        public new static string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new static string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new static string DeviceType2 => DeviceType;

        /// actual data
        [JsonProperty("Operation")]
        public string Operation { get; set; }

        [JsonProperty("playlistIds")]
        public List<string> PlaylistIds { get; set; }

        /// <summary>
        /// Never set here, so it stays null unless the caller fills it after construction.
        /// </summary>
        [JsonProperty("requestedMetadata")]
        public List<object> RequestedMetadata { get; set; }

        //amazon user
        [JsonProperty("musicTerritory")]
        public new static string NewMusicTerritory => MusicTerritory;

        [JsonProperty("pageToken")]
        public string PageToken { get; set; }
    }
}
