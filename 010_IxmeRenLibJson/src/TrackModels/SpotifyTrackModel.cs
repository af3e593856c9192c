/*
 * Track fields as they appear in a playlist entry.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Json.TrackModels
{
    public class SpotifyTrackModel
    {
        /// <summary>
        /// Required by Json.NET. The other fields may be absent, which leaves them null.
        /// </summary>
        [JsonProperty("trackName", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty("artistName")]
        public string Artist { get; set; }

        [JsonProperty("albumName")]
        public string Album { get; set; }

        [JsonProperty("trackUri")]
        public string TrackUrl { get; set; }
    }
}
