/*
 * Holds a playlistId string and a nullable trackCount, read from the insertIntoPlaylistResult
 * object of PurpleInsertIntoPlaylistResponse.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class InsertIntoPlaylistResult
    {
        [JsonProperty("playlistId")]
        public string PlaylistId { get; set; }

        [JsonProperty("trackCount")]
        public long? TrackCount { get; set; }
    }
}
