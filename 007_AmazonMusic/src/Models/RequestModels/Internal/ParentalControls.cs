/*
 * Carries one boolean, serialized under the key hasExplicitLanguage.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class ParentalControls
{
    [JsonProperty("hasExplicitLanguage")]
    public bool HasExplicitLanguage { get; set; }
}
