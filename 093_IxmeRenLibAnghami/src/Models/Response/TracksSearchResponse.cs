/*
 * Search reply of grouped sections, used by album and track search.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Anghami.Models.Response
{
    public class TracksSearchResponse
    {
        [JsonProperty("sections")]
        public SearchSectionResponse[] Sections { get; set; }
    }
}
