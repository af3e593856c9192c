/*
 * One search hit: its Metadata, a track count that is null when absent, and the return type as
 * text.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class SearchReturnItemList
    {
        [JsonProperty("metadata")]
        public Metadata Metadata { get; set; }

        [JsonProperty("numTracks")]
        public long? NumTracks { get; set; }

        [JsonProperty("searchReturnType")]
        public string SearchReturnType { get; set; }
    }
}
