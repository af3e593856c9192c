/*
 * Pairs a document type string with the list of field names, serialized under fields.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class DocumentSpec
{
    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("fields")]
    public List<string> Fields { get; set; }
}
