/*
 * Maps one JSON flag, hasExplicitLanguage, to a boolean for parental-control settings.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class AllowedParentalControls
    {
        /// <summary>
        /// true/false
        /// </summary>
        [JsonProperty("hasExplicitLanguage")]
        public bool HasExplicitLanguage { get; set; }
    }
}
