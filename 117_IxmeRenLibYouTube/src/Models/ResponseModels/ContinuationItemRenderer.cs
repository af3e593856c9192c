/*
 * Links a continuation item to its endpoint, and through that endpoint to the token.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class ContinuationItemRenderer
    {
        [JsonProperty("continuationEndpoint")]
        public ContinuationEndpoint ContinuationEndpoint { get; set; }
    }
}
