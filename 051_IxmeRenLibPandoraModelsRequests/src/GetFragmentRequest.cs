/*
 * Builds a flat body with a station id, a station-start flag and the last played track token, all
 * as top-level fields.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class GetFragmentRequest : Base.Request
{
    [JsonProperty("stationId")]
    public string StationId { get; }

    [JsonProperty("isStationStart")] public bool IsStationStart { get; }

    [JsonProperty("lastPlayedTrackToken")] public string LastPlayedTrackToken { get; }

    /// <summary>
    /// The defaults give isStationStart false and an empty token, so new GetFragmentRequest("s")
    /// still sends both fields.
    /// </summary>
    public GetFragmentRequest(string stationId, bool isStationStart = false, string lastPlayedTrackToken = "") : base(
        "/api/v1/playlist/getFragment")
    {
        StationId = stationId;
        IsStationStart = isStationStart;
        LastPlayedTrackToken = lastPlayedTrackToken;
    }
}
