/*
 * Combines a list of Must clauses with a __type string read as ordinary data.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class Query
    {
        [JsonProperty("must")]
        public List<Must> Must { get; set; }

        [JsonProperty("__type")]
        public string Type { get; set; }
    }
}
