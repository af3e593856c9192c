/*
 * Carries a single flag, customerInitiated, which is false unless set.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class RequestContext
    {
        [JsonProperty("customerInitiated")]
        public bool CustomerInitiated { get; set; }
    }
}
