/*
 * Describes one requested block of search results: a label, the document types and fields, a
 * result cap and content limits. TopHitSpec is left out of the JSON when null, which is how
 * Textsearch and TextsearchAlbum send it.
 */
using System.Collections.Generic;
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class ResultSpec
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("documentSpecs")]
        public List<DocumentSpec> DocumentSpecs { get; set; }

        [JsonProperty("maxResults")]
        public long? MaxResults { get; set; }

        [JsonProperty("contentRestrictions")]
        public ResultSpecContentRestrictions ContentRestrictions { get; set; }

        [JsonProperty("topHitSpec", NullValueHandling = NullValueHandling.Ignore)]
        public TopHitSpec TopHitSpec { get; set; }
    }
}
