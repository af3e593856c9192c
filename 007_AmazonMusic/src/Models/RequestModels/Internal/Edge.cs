/*
 * Links two Source objects, serialized as source and target, with a type string between them.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class Edge
{
    [JsonProperty("source")]
    public Source Source { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("target")]
    public Source Target { get; set; }
}
