/*
 * One page of a Dailymotion list response. PlaylistEndpoint collects Data from each page and keeps
 * requesting while HasMore is true. The total arrives as a string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Dailymotion.Models.Responses;

internal class DataResponse<T>
{
    [JsonProperty("headers")]
    public List<string> Headers { get; set; }

    [JsonProperty("list")]
    public List<T> Data { get; set; }

    [JsonProperty("page")]
    public int Page { get; set; }

    [JsonProperty("total")]
    public string NumberOfData { get; set; }

    [JsonProperty("has_more")]
    public bool HasMore { get; set; }
}
