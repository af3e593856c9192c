/*
 * Wraps a single tier string, serialized under the JSON key tier.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class Eligibility
{
    [JsonProperty("tier")]
    public string Tier { get; set; }
}
