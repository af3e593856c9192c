/*
 * Maps the quick search's JSON with Newtonsoft.Json: each result carries numeric ids, a name, and
 * artist and album names. Results has no initializer, so it stays null when the answer has no
 * "results" key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.LiveOne.Model.ResponseModels;

/// <summary>
/// The answer of "/search/quicksearch".
/// </summary>
public class Root
{
    [JsonProperty("results")]
    public List<SearchResult> Results { get; set; }
}

public class SearchResult
{
    [JsonProperty("id")]
    public long Id { get; set; }

    [JsonProperty("trackId")]
    public long TrackId { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("artistName")]
    public string ArtistName { get; set; }

    [JsonProperty("albumName")]
    public string AlbumName { get; set; }
}
