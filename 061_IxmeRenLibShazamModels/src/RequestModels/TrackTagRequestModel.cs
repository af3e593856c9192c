/*
 * One tag entry for AddTrackRequestModel: the caller gives key and timestamp, and the rest is
 * fixed or generated.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.RequestModels;

public class TrackTagRequestModel
{
    [JsonProperty("tagid")] public string Tagid { get; }
    [JsonProperty("key")] public string Key { get; }
    [JsonProperty("source")] public string Source { get; } = "DEFAULT";
    [JsonProperty("timestamp")] public long Timestamp { get; }
    [JsonProperty("timezone")] public string Timezone { get; } = "Europe/Helsinki";
    [JsonProperty("type")] public string Type { get; } = "TAG";

    public TrackTagRequestModel(string key, long timestamp)
    {
        Key = key;
        Timestamp = timestamp;
        // A new random GUID per instance, so tags with equal key and timestamp still differ.
        Tagid = Guid.NewGuid().ToString();
    }
}
