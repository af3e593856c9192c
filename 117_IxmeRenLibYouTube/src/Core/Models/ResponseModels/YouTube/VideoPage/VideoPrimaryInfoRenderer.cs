/*
 * Holds the view count object from a video's primary info renderer.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class VideoPrimaryInfoRenderer
    {
        [Newtonsoft.Json.JsonProperty("viewCount")]
        public ViewCount ViewCount { get; set; }
    }
}
