/*
 * Pairs a playlist's FluffyMetadata with its list of Track items and a __type string read as
 * ordinary data.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class Playlist
    {
        [JsonProperty("metadata")]
        public FluffyMetadata Metadata { get; set; }

        [JsonProperty("tracks")]
        public List<Track> Tracks { get; set; }

        [JsonProperty("__type")]
        public string Type { get; set; }
    }
}
