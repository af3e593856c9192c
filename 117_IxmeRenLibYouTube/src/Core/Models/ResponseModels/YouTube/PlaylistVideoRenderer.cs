/*
 * Maps one playlist video row: its id, title runs, byline runs, info runs, length text and
 * thumbnail list.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class PlaylistVideoRenderer
    {
        [Newtonsoft.Json.JsonProperty("videoId")]
        public string VideoId { get; set; }

        [Newtonsoft.Json.JsonProperty("videoInfo")]
        public VideoInfo? VideoInfo { get; set; }

        [Newtonsoft.Json.JsonProperty("title")]
        public VideoTitle Title { get; set; }

        [Newtonsoft.Json.JsonProperty("shortBylineText")]
        public ShortBylineText? ShortBylineText { get; set; }

        [Newtonsoft.Json.JsonProperty("lengthText")]
        public LengthText? LengthText { get; set; }

        /// <summary>
        /// Maps to the Thumbnails wrapper, whose list holds the url entries.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("thumbnail")]
        public Thumbnails? Thumbnail { get; set; }
    }
}
