/*
 * Describes one labelled result set with its document specs, an optional result cap and content
 * restrictions.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class ResultSpec
{
    [JsonProperty("label")]
    public string Label { get; set; }

    [JsonProperty("documentSpecs")]
    public List<DocumentSpec> DocumentSpecs { get; set; }

    [JsonProperty("maxResults")]
    public long? MaxResults { get; set; }

    [JsonProperty("contentRestrictions")]
    public ResultSpecContentRestrictions ContentRestrictions { get; set; }

    /// <summary>
    /// A null TopHitSpec is left out of the serialized JSON instead of being written as null.
    /// </summary>
    [JsonProperty("topHitSpec", NullValueHandling = NullValueHandling.Ignore)]
    public TopHitSpec TopHitSpec { get; set; }
}
