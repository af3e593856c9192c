/*
 * Holds one page of library search results: a result count, the returned items, and a token for
 * the next page.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.ResponseModels.Internal
{
    public class SearchLibraryResult
    {
        /// <summary>
        /// This is read through PurpleParseStringConverter instead of the default long? handling.
        /// </summary>
        [JsonProperty("nextResultsToken")]
        [JsonConverter(typeof(PurpleParseStringConverter))]
        public long? NextResultsToken { get; set; }

        [JsonProperty("resultCount")]
        public long? ResultCount { get; set; }

        [JsonProperty("searchReturnItemList")]
        public List<SearchReturnItemList> SearchReturnItemList { get; set; }
    }
}
