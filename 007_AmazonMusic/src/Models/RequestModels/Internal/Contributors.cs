/*
 * Holds the primary contributors, each entry deserialized as an Artist.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels.Internal
{
    public class Contributors
    {
        [JsonProperty("primaryContributors")]
        public List<Artist> PrimaryContributors { get; set; }
    }
}
