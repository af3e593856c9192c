/*
 * A followed title, whose name_stub JSON field is read into Slug.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class FollowingItem
{
    [JsonProperty("name_stub")]
    public string? Slug { get; set; }
}
