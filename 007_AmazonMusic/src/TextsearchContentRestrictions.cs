/*
 * Holds only the allowed parental controls, without the eligibility tier that
 * ResultSpecContentRestrictions adds.
 */
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class TextsearchContentRestrictions
    {
        [JsonProperty("allowedParentalControls")]
        public AllowedParentalControls AllowedParentalControls { get; set; }
    }
}
