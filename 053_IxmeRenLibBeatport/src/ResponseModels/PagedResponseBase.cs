/*
 * Paging fields for paged responses: nullable next and previous links, count, per-page size, and a
 * page value typed as a string, not a number.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public abstract class PagedResponseBase 
{
    [JsonProperty("next")] 
    public string? Next { get; set; }
    
    [JsonProperty("previous")]
    public string? Previous { get; set; }
    
    [JsonProperty("count")]
    public int Count { get; set; }
    
    [JsonProperty("page")]
    public string Page { get; set; }
    
    [JsonProperty("per_page")]
    public int PerPage { get; set; }
}
