/*
 * Links a continuation item to the endpoint from which the next page token is read.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class ContinuationItemRenderer
    {
        [Newtonsoft.Json.JsonProperty("continuationEndpoint")]
        public ContinuationEndpoint? ContinuationEndpoint { get; set; }
    }
}
