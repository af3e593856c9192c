/*
 * Holds one clause of a search query's must list, giving fieldName, query and term strings.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class Must
    {
        [JsonProperty("fieldName")]
        public string FieldName { get; set; }

        [JsonProperty("query")]
        public string Query { get; set; }

        [JsonProperty("term")]
        public string Term { get; set; }

        /// <summary>
        /// The JSON key __type is read as ordinary data into this string; Newtonsoft.Json's own
        /// type handling is not involved.
        /// </summary>
        [JsonProperty("__type")]
        public string Type { get; set; }
    }
}
