/*
 * Describes one filter as an attribute name, a value and a comparison type, all plain strings
 * serialized under camelCase keys.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class FilterList
{
    [JsonProperty("attributeName")]
    public string AttributeName { get; set; }

    [JsonProperty("attributeValue")]
    public string AttributeValue { get; set; }

    [JsonProperty("comparisonType")]
    public string ComparisonType { get; set; }
}
