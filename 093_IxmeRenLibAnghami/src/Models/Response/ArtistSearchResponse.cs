/*
 * Top-level search reply holding the grouped sections that SearchArtist filters.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Anghami.Models.Response
{
    public class ArtistSearchResponse
    {
        [JsonProperty("sections")]
        public SearchSectionResponse[] Sections { get; set; }
    }
}
