/*
 * Links a view count to its view count renderer.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class ViewCount
    {
        [Newtonsoft.Json.JsonProperty("videoViewCountRenderer")]
        public VideoViewCountRenderer VideoViewCountRenderer { get; set; }
    }
}
