/*
 * Maps a JSON object holding a type string and a list of field names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AmazonMusic
{
    public  class DocumentSpec{
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("fields")]
        public List<string> Fields { get; set; }
    }
}
