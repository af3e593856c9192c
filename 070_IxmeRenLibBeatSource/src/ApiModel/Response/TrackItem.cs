/*
 * Wrapper around one track inside a playlist-tracks page.
 */
using IxmeRen.Lib.BeatSource.Model;
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Response;

public sealed class TrackItem
{
    [JsonProperty("track")]
    public Track Track { get; set; }
}
