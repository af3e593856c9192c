/*
 * Search reply; Hits holds the matches in the order they were returned.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class SearchResponse
{
    [JsonProperty("hits")]
    public List<Hit> Hits { get; set; }
}
