/*
 * One page of search hits: the paging fields plus separate arrays of artists, tracks and releases,
 * with Order as a list of strings.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class SearchResponse : PagedResponseBase
{
    [JsonProperty("order")]
    public string[] Order { get; set; }
    
    [JsonProperty("artists")]
    public ArtistSearchResponse[] Artists { get; set; }
    
    [JsonProperty("tracks")]
    public TrackResponse[] Tracks { get; set; }
    
    [JsonProperty("releases")]
    public ReleaseSearchResponse[] Releases { get; set; }
}
