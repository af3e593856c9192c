/*
 * Top of a search response, where the hits sit under tracks in SearchedTracksResponseModel.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class SearchResultResponseModel
{
    [JsonProperty("tracks")] public SearchedTracksResponseModel Tracks { get; set; }
}
