/*
 * Wraps the "continuationCommand" object, the step between a continuation item renderer and its
 * token.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class ContinuationEndpoint
    {
        [JsonProperty("continuationCommand")]
        public ContinuationCommand ContinuationCommand { get; set; }
    }
}
