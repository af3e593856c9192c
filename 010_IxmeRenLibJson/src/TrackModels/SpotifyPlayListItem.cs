/*
 * One playlist entry that wraps an optional track object.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Json.TrackModels
{
    public class SpotifyPlayListItem
    {
        /// <summary>
        /// Null when the entry has no "track" key. The parsers filter out these entries.
        /// </summary>
        [JsonProperty("track")]
        public SpotifyTrackModel TrackModel { get; set; }
    }
}
