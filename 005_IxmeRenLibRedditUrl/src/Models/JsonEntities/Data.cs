/*
 * Holds a listing's "children" array, with each element read as a Child.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.RedditUrl.Models.JsonEntities;

public class Data
{
    [JsonProperty("children")]
    public System.Collections.Generic.List<Child> Children { get; set; }
}
