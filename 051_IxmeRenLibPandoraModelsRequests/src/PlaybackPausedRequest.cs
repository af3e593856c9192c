/*
 * Sends "sync": false by default; an object initializer can still set it to true.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class PlaybackPausedRequest : Base.Request
{
    [JsonProperty("sync")] public bool Sync { get; init; }

    public PlaybackPausedRequest() : base("/api/v1/station/playbackPaused")
    {
        Sync = false;
    }
}
