/*
 * Top level of a library search reply: request metadata plus the result with its item list.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class SearchLibraryResponse
    {
        [JsonProperty("ResponseMetadata")]
        public ResponseMetadata ResponseMetadata { get; set; }

        [JsonProperty("searchLibraryResult")]
        public SearchLibraryResult SearchLibraryResult { get; set; }
    }
}
