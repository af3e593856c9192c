/*
 * Shape of one followed-track entry, where the title is read from the "track" key.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Json.TrackModels
{
    public class MySpotifyFollowTrackModel
    {
        /// <summary>
        /// Required by Json.NET, so an entry without "track" makes the whole list fail to
        /// deserialize.
        /// </summary>
        [JsonProperty("track", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty("artist")]
        public string Artist { get; set; }

        [JsonProperty("album")]
        public string Album { get; set; }

        [JsonProperty("uri")]
        public string TrackUrl { get; set; }
    }
}
