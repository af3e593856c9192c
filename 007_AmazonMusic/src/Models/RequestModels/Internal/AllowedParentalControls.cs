/*
 * Wraps the single hasExplicitLanguage flag, which serializes as a JSON boolean and defaults to
 * false.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models.RequestModels.Internal
{
    public class AllowedParentalControls
    {
        [JsonProperty("hasExplicitLanguage")]
        public bool HasExplicitLanguage { get; set; }
    }
}
