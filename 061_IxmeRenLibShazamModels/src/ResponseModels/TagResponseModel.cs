/*
 * Reads a tag's key and tagid, the same JSON names TrackTagRequestModel serializes.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class TagResponseModel
{
    [JsonProperty("key")] public string Key { get; set; }
    [JsonProperty("tagid")] public string Tagid { get; set; }
}
