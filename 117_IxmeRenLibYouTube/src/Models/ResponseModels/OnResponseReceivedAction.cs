/*
 * One received action; only "appendContinuationItemsAction" is mapped, so any other action kind
 * leaves it null.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class OnResponseReceivedAction
    {
        [JsonProperty("appendContinuationItemsAction")]
        public AppendContinuationItemsAction AppendContinuationItemsAction { get; set; }
    }
}
