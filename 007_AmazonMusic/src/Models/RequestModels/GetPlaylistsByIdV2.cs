/*
 * Builds the "getPlaylistsByIdV2" request, which asks for several playlists by id. It carries a
 * page token so a caller can continue a paged response, and identity and territory come from
 * UserInfo.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class GetPlaylistsByIdV2
    {
        /// <summary>
        /// Each instance gets its own array holding a single feature flag, which is sent with every
        /// request unless replaced.
        /// </summary>
        [JsonProperty("featureSet")]
        public IEnumerable<string> FeatureSet { get; set; } = new[]{
            "SUPPORT_MIXED_ID_TYPES"
        };

        public GetPlaylistsByIdV2(IEnumerable<string> playlistIds, string token, UserInfo info)
        {
            Operation = "getPlaylistsByIdV2";
            PlaylistIds = playlistIds;
            // The token is stored as given, including null. The constructor draws no distinction
            // between a first page and a continuation.
            PageToken = token;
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

        [JsonProperty("Operation")]
        public string Operation { get; set; }

        [JsonProperty("playlistIds")]
        public IEnumerable<string> PlaylistIds { get; set; }

        /// <summary>
        /// The constructor never assigns this, so it stays null unless a caller sets it.
        /// </summary>
        [JsonProperty("requestedMetadata")]
        public IEnumerable<object> RequestedMetadata { get; set; }

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }

        [JsonProperty("pageToken")]
        public string PageToken { get; set; }
    }
}
