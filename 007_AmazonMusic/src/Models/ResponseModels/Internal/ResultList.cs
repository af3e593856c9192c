/*
 * Pairs a Metadata object with the "__type" tag carried in the same JSON object.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models.ResponseModels.Internal
{
    public class ResultList
    {
        [JsonProperty("metadata")]
        public Metadata Metadata { get; set; }

        [JsonProperty("__type")]
        public string Type { get; set; }
    }
}
