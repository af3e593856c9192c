/*
 * Maps one entry of the watch page results to its primary info renderer.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class Content
    {
        [Newtonsoft.Json.JsonProperty("videoPrimaryInfoRenderer")]
        public VideoPrimaryInfoRenderer VideoPrimaryInfoRenderer { get; set; }
    }
}
