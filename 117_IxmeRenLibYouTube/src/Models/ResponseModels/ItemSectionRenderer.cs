/*
 * Binds an item section's "contents" list, where each entry is a Contents1 wrapper.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class ItemSectionRenderer
    {
        [JsonProperty("contents")]
        public List<Contents1> Contents { get; set; }
    }
}
