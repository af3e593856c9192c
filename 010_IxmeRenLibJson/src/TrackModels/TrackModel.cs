/*
 * Common track shape used in every DefaultPlayListModel.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Json.TrackModels
{
    public class TrackModel
    {
        [JsonProperty("title", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty("artist")]
        public string Artist { get; set; }

        [JsonProperty("album")]
        public string Album { get; set; }

        /// <summary>
        /// Defaults to 0 when "rating" is absent.
        /// </summary>
        [JsonProperty("rating")]
        public int Rating { get; set; }

        /// <summary>
        /// Ignored by Json.NET, so it is never read or written. Any nonzero rating, including a
        /// negative one, counts as rated.
        /// </summary>
        [JsonIgnore]
        public bool IsRated => Rating != 0;
    }
}
