/*
 * Lists the items of a rich grid, each wrapping a rich item renderer.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class RichGridRenderer
    {
        [Newtonsoft.Json.JsonProperty("contents")]
        public List<RichGridRendererContentItem>? Contents { get; set; }
    }
}
