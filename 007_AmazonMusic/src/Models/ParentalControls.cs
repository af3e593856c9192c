/*
 * Carries one flag, hasExplicitLanguage, which reads false when the key is absent.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class ParentalControls
    {
        [JsonProperty("hasExplicitLanguage")]
        public bool HasExplicitLanguage { get; set; }
    }
}
