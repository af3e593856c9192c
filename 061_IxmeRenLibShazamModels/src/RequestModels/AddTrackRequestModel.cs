/*
 * Wraps the list of tag entries, serialized under the JSON key "tags".
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.RequestModels;

public class AddTrackRequestModel
{
    [JsonProperty("tags")] public List<TrackTagRequestModel> Tags { get; set; }
}
