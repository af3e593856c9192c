/*
 * Lists an item section's entries, each possibly wrapping a playlist video list renderer.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class ItemSectionRenderer
    {
        [Newtonsoft.Json.JsonProperty("contents")]
        public List<Contents1>? Contents { get; set; }
    }
}
