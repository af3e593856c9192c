/*
 * Search result wrapper from the KuGou search API; AlbumEndpoint reads it, while ArtistEndpoint
 * parses its search straight into a list instead.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.KuGou.Models;

public class Search<T> {
    [JsonProperty("timestamp")]
    public int Timestamp { get; set; }

    [JsonProperty("total")]
    public int Total { get; set; }

    /// <summary>
    /// The matched items; AlbumEndpoint returns this very list after attaching tracks to each
    /// entry.
    /// </summary>
    [JsonProperty("info")]
    public List<T> Info { get; set; }

    [JsonProperty("tab")]
    public string Tab { get; set; }

    [JsonProperty("forcecorrection")]
    public int Forcecorrection { get; set; }

    [JsonProperty("correctiontype")]
    public int Correctiontype { get; set; }

    [JsonProperty("istag")]
    public int Istag { get; set; }

    [JsonProperty("allowerr")]
    public int Allowerr { get; set; }

    [JsonProperty("correctiontip")]
    public string Correctiontip { get; set; }

    [JsonProperty("istagresult")]
    public int Istagresult { get; set; }

    [JsonProperty("correctionforce")]
    public int Correctionforce { get; set; }
}
