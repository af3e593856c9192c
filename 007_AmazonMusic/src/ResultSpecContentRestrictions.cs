/*
 * Combines the allowed parental controls with an eligibility tier; Textsearch fills the tier with
 * UNLIMITED or PRIME.
 */
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class ResultSpecContentRestrictions
    {
        [JsonProperty("allowedParentalControls")]
        public AllowedParentalControls AllowedParentalControls { get; set; }

        [JsonProperty("eligibility")]
        public Eligibility Eligibility { get; set; }
    }
}
