/*
 * Maps the "continuationItems" array of a continuation response action into a list of
 * ContinuationItem entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class AppendContinuationItemsAction
    {
        [JsonProperty("continuationItems")]
        public List<ContinuationItem> ContinuationItems { get; set; }
    }
}
