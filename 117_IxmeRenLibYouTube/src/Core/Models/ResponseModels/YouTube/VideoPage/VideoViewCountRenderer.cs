/*
 * Maps the "shortViewCount" key to a SimpleText that holds the short view count string.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class VideoViewCountRenderer
    {
        [Newtonsoft.Json.JsonProperty("shortViewCount")]
        public SimpleText SimpleText { get; set; }
    }
}
