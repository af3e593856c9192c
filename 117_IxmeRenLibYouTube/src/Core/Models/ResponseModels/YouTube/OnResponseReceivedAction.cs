/*
 * One response action; only the append-continuation-items variant is mapped, so other kinds leave
 * the property null.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class OnResponseReceivedAction
    {
        [Newtonsoft.Json.JsonProperty("appendContinuationItemsAction")]
        public AppendContinuationItemsAction? AppendContinuationItemsAction { get; set; }
    }
}
