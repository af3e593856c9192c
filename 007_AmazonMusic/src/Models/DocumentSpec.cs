/*
 * Asks for one document type and the field names to return for it; Textsearch uses it with
 * catalog_track and three fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class DocumentSpec
    {
        [JsonProperty("fields")]
        public List<string> Fields { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
