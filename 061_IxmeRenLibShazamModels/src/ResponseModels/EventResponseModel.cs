/*
 * Pairs an action string with a tag, as one item of TracksIdResponseModel's events.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class EventResponseModel
{
    [JsonProperty("action")] public string Action { get; set; }
    [JsonProperty("tag")] public TagResponseModel Tag { get; set; }
}
