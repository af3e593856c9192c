/*
 * Maps one collection track from JSON. Duration is the featured track duration in seconds and is
 * null when absent, which GetTracks turns into a null Duration.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Bandcamp.Models
{
    public class TrackResponse
    {
        [JsonProperty("item_id")]
        public string Id { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("item_title")]
        public string Title { get; set; }

        [JsonProperty("album_title")]
        public string Album { get; set; }

        [JsonProperty("band_name")]
        public string Artist { get; set; }

        [JsonProperty("featured_track_duration")]
        public double? Duration { get; set; }
    }
}
