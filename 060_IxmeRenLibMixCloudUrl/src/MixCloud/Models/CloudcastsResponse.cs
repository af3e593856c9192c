using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.MixCloud.Models;

/// <summary>
/// One page of a cloudcast list; Paging.Next is the next page's address, absent on the last one.
/// </summary>
public class CloudcastsResponse
{
    [JsonProperty("data")]
    public List<Cloudcast> Data { get; set; }

    [JsonProperty("paging")]
    public Paging Paging { get; set; }
}

public class Paging
{
    [JsonProperty("next")]
    public string Next { get; set; }
}
