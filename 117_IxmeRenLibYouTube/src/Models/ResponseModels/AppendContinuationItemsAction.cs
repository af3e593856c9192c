/*
 * Binds "continuationItems", the list of entries that an append-continuation action carries in a
 * continuation page.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class AppendContinuationItemsAction
    {
        [JsonProperty("continuationItems")]
        public List<ContinuationItem> ContinuationItems { get; set; }
    }
}
