/*
 * Search reply whose tracks field holds the matched tracks.
 */
using System.Collections.Generic;
using IxmeRen.Lib.BeatSource.Model;
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Response;

public sealed class SearchResponse
{
    [JsonProperty("tracks")]
    public List<Track> Tracks { get; set; }
}
