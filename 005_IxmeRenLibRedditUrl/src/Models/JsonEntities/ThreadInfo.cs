/*
 * One listing object, whose "data" member carries the Data with its children.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.RedditUrl.Models.JsonEntities;

public class ThreadInfo
{
    [JsonProperty("data")]
    public Data Data { get; set; }
}
