/*
 * Builds the JSON body that creates a playlist with a title and an initial track list. The
 * operation is fixed to "createPlaylist", and customer and device identity are copied from
 * UserInfo.
 */
using AmazonMusic.Models.RequestModels.Internal;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class CreatePlaylist
    {
        public CreatePlaylist(string title, List<Track> tracks, UserInfo info)
        {
            Operation = "createPlaylist";
            Title = title;
            // The list is stored by reference, so anything the caller adds to it before
            // serialization appears in the request body.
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

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("tracks")]
        public List<Track> Tracks { get; set; }
    }
}
