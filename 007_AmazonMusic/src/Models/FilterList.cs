/*
 * Describes one filter as an attribute name, the value to compare against and the comparison kind,
 * all strings passed through unchanged.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class FilterList
    {
        [JsonProperty("attributeName")]
        public string AttributeName { get; set; }

        [JsonProperty("attributeValue")]
        public string AttributeValue { get; set; }

        [JsonProperty("comparisonType")]
        public string ComparisonType { get; set; }
    }
}
