/*
 * Holds library search results; NextResultsToken goes through PurpleParseStringConverter, and
 * ResultCount and the item list are null when the reply omits them.
 */
using System.Collections.Generic;
using AmazonMusic.Models;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class SearchLibraryResult
    {
        [JsonProperty("nextResultsToken")]
        [JsonConverter(typeof(PurpleParseStringConverter))]
        public long? NextResultsToken { get; set; }

        [JsonProperty("resultCount")]
        public long? ResultCount { get; set; }

        [JsonProperty("searchReturnItemList")]
        public List<SearchReturnItemList> SearchReturnItemList { get; set; }
    }
}
