/*
 * Carries one allowCorrection flag, which stays false when the key is absent.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class SpellCorrection
{
    [JsonProperty("allowCorrection")]
    public bool AllowCorrection { get; set; }
}
