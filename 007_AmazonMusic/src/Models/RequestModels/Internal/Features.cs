/*
 * Wraps a SpellCorrection object, serialized under the key spellCorrection.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class Features
{
    [JsonProperty("spellCorrection")]
    public SpellCorrection SpellCorrection { get; set; }
}
