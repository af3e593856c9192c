/*
 * Reply to adding tracks, whose playlist field signals success to callers.
 */
using IxmeRen.Lib.BeatSource.Model;
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Response;

public sealed class AddTracksToPlayListResponse
{
    [JsonProperty("playlist")]
    public Playlist PlayList { get; set; }
}
