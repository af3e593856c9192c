/*
 * Data shapes that Newtonsoft.Json fills from a search reply: a list of results, an optional best
 * match, a next-page value and a query identifier.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Search
{
    public class SearchResponse
    {
        [JsonProperty("results")]
        public List<SearchResult>? Results { get; set; }

        /// <summary>
        /// BestMatch uses the same SearchResult shape as each entry in Results.
        /// </summary>
        [JsonProperty("bestMatch")]
        public SearchResult? BestMatch { get; set; }

        [JsonProperty("next_page")]
        public string? NextPage { get; set; }

        [JsonProperty("queryId")]
        public string QueryId { get; set; }
    }

    public class SearchResult
    {
        [JsonProperty("score")]
        public int Score { get; set; }

        [JsonProperty("image")]
        public string? Image { get; set; }

        /// <summary>
        /// Bound to the JSON key "type", so the attribute, not the property name, sets the mapping.
        /// </summary>
        [JsonProperty("type")]
        public string? TypeName { get; set; }

        [JsonProperty("artistId")]
        public string? ArtistId { get; set; }

        /// <summary>
        /// Stays false when the key is absent.
        /// </summary>
        [JsonProperty("explicitLyrics")]
        public bool ExplicitLyrics { get; set; }

        [JsonProperty("artistName")]
        public string? ArtistName { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string? Title { get; set; }
    }
}
