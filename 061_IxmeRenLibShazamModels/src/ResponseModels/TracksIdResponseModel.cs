/*
 * Holds a list of events and a next object carrying a URL.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class TracksIdResponseModel
{
    [JsonProperty("events")] public List<EventResponseModel> Events { get; set; }
    [JsonProperty("next")] public NextResponseModel Next { get; set; }
}
