/*
 * Maps one JSON playlist entry: its own id, the owning playlist id, the track id and an embedded
 * track object.
 */
using Newtonsoft.Json;

namespace PlayMusic.Models.ResponseData
{
    public class PlaylistEntryData
    {
        [JsonProperty("id")]
        public string Id;
        [JsonProperty("playlistId")]
        public string PlaylistId;
        [JsonProperty("track")]
        public TrackData Track;
        [JsonProperty("trackId")]
        public string TrackId;
    }
}
