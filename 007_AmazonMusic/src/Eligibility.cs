/*
 * Maps a single tier string from a JSON eligibility block.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class Eligibility
    {
        [JsonProperty("tier")]
        public string Tier { get; set; }
    }
}
