/*
 * Wraps the spellCorrection settings object found in a JSON features block.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public  class Features{
        [JsonProperty("spellCorrection")]
        public SpellCorrection SpellCorrection { get; set; }
    }
}
