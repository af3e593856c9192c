/*
 * Maps one search result group, its content info, failure flag, hits, label and total count, and
 * also defines ResultList.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class Result
    {
        [JsonProperty("contentInfo")]
        public ContentInfo ContentInfo { get; set; }

        [JsonProperty("hasFailure")]
        public bool HasFailure { get; set; }

        /// <summary>
        /// Hits can hold fewer items than TotalHitCount, which stays null when the key is missing.
        /// </summary>
        [JsonProperty("hits")]
        public List<Hit> Hits { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("totalHitCount")]
        public long? TotalHitCount { get; set; }
    }

    /// <summary>
    /// Pairs an all-string Metadata record with a __type string; Metadata here resolves to
    /// AmazonMusic.Models.Metadata.
    /// </summary>
    public class ResultList
    {
        [JsonProperty("metadata")]
        public Metadata Metadata { get; set; }

        [JsonProperty("__type")]
        public string Type { get; set; }
    }
}
