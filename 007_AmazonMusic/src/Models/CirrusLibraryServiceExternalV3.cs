/*
 * Carries a checkpoint string and a snapshot URL string, both copied straight from the JSON.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class CirrusLibraryServiceExternalV3
    {
        [JsonProperty("checkpoint")]
        public string Checkpoint { get; set; }

        [JsonProperty("snapshotURL")]
        public string SnapshotURL { get; set; }
    }
}
