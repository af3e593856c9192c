/*
 * Gives the top-level shape of a library search reply: response metadata and the search result,
 * each under its own JSON key.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models.ResponseModels.Internal
{
    public class SearchLibraryResponse
    {
        [JsonProperty("ResponseMetadata")]
        public ResponseMetadata ResponseMetadata { get; set; }

        [JsonProperty("searchLibraryResult")]
        public SearchLibraryResult SearchLibraryResult { get; set; }
    }
}
