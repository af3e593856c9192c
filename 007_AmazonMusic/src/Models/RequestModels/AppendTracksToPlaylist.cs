/*
 * Builds the JSON body for appending library tracks to an existing playlist. The caller supplies
 * the operation name, playlist id and tracks, and customer and device identity come from a
 * UserInfo; Newtonsoft.Json writes each member under the key named in its attribute.
 */
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class AppendTracksToPlaylist
    {
        /// <summary>
        /// This is a public field rather than a property and is written as "version". It stays an
        /// empty string unless a caller assigns it after construction.
        /// </summary>
        [JsonProperty("version")]
        public string Version = "";

        public AppendTracksToPlaylist(string operation, Guid playlistId, IEnumerable<LibraryTrackRequest> tracks, UserInfo info)
        {
            Operation = operation;
            PlaylistId = playlistId;
            Tracks = tracks;
            CustomerId = info.CustomerId;
            DeviceId = info.DeviceId;
            DeviceType = info.DeviceType;
        }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("Operation")]
        public string Operation { get; set; }

        [JsonProperty("playlistId")]
        public Guid PlaylistId { get; set; }

        [JsonProperty("tracks")]
        public IEnumerable<LibraryTrackRequest> Tracks { get; set; }
    }
}
