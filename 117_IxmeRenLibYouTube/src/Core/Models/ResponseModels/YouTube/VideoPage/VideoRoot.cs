/*
 * Root of a watch page response; a chain of nested objects leads from here down to the view count.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class VideoRoot
    {
        [Newtonsoft.Json.JsonProperty("contents")]
        public Contents Contents { get; set; }
    }
}
