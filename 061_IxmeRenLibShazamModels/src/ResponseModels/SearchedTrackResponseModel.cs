/*
 * Two nested types read search hits: a hits list whose items each expose only a key.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class SearchedTracksResponseModel
{
    [JsonProperty("hits")] public List<SearchedTrackResponseModel> Hits { get; set; }
}

public class SearchedTrackResponseModel
{
    [JsonProperty("key")] public string Key { get; set; }
}
