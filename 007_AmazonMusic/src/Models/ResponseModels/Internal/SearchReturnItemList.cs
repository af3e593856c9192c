/*
 * Describes one returned library item: its Metadata2 details, an optional track count, and a
 * return-type string.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models.ResponseModels.Internal
{
    public class SearchReturnItemList
    {
        [JsonProperty("metadata")]
        public Metadata2 Metadata { get; set; }

        [JsonProperty("numTracks")]
        public long? NumTracks { get; set; }

        [JsonProperty("searchReturnType")]
        public string SearchReturnType { get; set; }
    }
}
