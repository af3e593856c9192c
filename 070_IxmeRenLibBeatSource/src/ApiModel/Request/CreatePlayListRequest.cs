/*
 * JSON body holding a playlist's name and visibility, for create and update.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Request;

public sealed class CreatePlayListRequest
{
    [JsonProperty("name")]
    public string PlayListName { get; set; }

    [JsonProperty("is_public")]
    public bool IsPublic { get; set; }
}
