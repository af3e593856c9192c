/*
 * Sends "forceActive": true unless an object initializer, which runs after the constructor, sets
 * it to false.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class PlaybackResumedRequest : Base.Request
{
    [JsonProperty("forceActive")] public bool ForceActive { get; init; }

    public PlaybackResumedRequest() : base("/api/v1/station/playbackResumed")
    {
        ForceActive = true;
    }
}
