/*
 * Request body for creating a playlist. The constructor fixes the operation to createPlaylist and
 * takes the title and the initial Track list. The identity values are read from AmazonUser's
 * static members whenever the properties are read.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using AmazonMusic.Models;

namespace AmazonMusic
{
    public class CreatePlaylist : AmazonUser
    {
        public CreatePlaylist(string title, List<Track> tracks)
        {
            Operation = "createPlaylist";
            Title = title;
            Tracks = tracks;
        }

        [JsonProperty("customerId")]
        public new static string CustomerId2 => CustomerId;
        [JsonProperty("deviceId")]
        public new static string DeviceId2 => DeviceId;
        [JsonProperty("deviceType")]
        public new static string DeviceType2 => DeviceType;

        [JsonProperty("Operation")]
        public string Operation { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("tracks")]
        public List<Track> Tracks { get; set; }
    }
}
