/*
 * Holds one labelled group of search hits: the hits list, a total count, a failure flag, content
 * info, and a nextPage value for fetching more. A missing totalHitCount stays null rather than
 * becoming 0.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.ResponseModels.Internal
{
    public class Result
    {
        [JsonProperty("contentInfo")]
        public ContentInfo ContentInfo { get; set; }

        [JsonProperty("hasFailure")]
        public bool HasFailure { get; set; }

        [JsonProperty("hits")]
        public List<Hit> Hits { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("totalHitCount")]
        public long? TotalHitCount { get; set; }

        [JsonProperty("nextPage")]
        public string NextPage { get; set; }
    }
}
