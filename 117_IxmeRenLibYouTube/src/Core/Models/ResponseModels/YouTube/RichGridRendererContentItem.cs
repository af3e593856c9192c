/*
 * Wraps one rich grid entry around its rich item renderer.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class RichGridRendererContentItem
    {
        [Newtonsoft.Json.JsonProperty("richItemRenderer")]
        public RichItemRenderer? RichItemRenderer { get; set; }
    }
}
