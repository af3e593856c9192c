/*
 * Groups the parental-control settings and tier eligibility that restrict a result set, serialized
 * under allowedParentalControls and eligibility.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class ResultSpecContentRestrictions
{
    [JsonProperty("allowedParentalControls")]
    public AllowedParentalControls AllowedParentalControls { get; set; }

    [JsonProperty("eligibility")]
    public Eligibility Eligibility { get; set; }
}
