/*
 * Describes an artist with an ASIN, a name and contributor ASINs. The contributor list is typed as
 * object, so its items are not converted to a specific type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels.Internal
{
    public class Artist
    {
        [JsonProperty("asin")]
        public string Asin { get; set; }

        [JsonProperty("contributorAsins")]
        public List<object> ContributorAsins { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
