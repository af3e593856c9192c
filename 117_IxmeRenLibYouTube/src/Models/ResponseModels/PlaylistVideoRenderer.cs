/*
 * One playlist video: its ID string and its info, whose runs hold the text pieces.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class PlaylistVideoRenderer
    {
        [JsonProperty("videoId")]
        public string VideoId { get; set; }

        [JsonProperty("videoInfo")]
        public VideoInfo VideoInfo { get; set; }
    }
}
