/*
 * Wraps one listing item, whose JSON "data" object is read into ChildInfo.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.RedditUrl.Models.JsonEntities;

public class Child
{
    [JsonProperty("data")]
    public ChildInfo Info { get; set; }
}
