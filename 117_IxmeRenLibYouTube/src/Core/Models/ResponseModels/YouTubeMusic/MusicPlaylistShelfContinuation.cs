/*
 * Holds a later page of playlist shelf rows, with the same row type as the first page and its own
 * continuation entries for the next page, read by Newtonsoft property names.
 */
#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicPlaylistShelfContinuation
{
    [Newtonsoft.Json.JsonProperty("contents")]
    public List<MusicPlaylistShelfRendererContent> Contents { get; set; }

    [Newtonsoft.Json.JsonProperty("trackingParams")]
    public string TrackingParams { get; set; }

    [Newtonsoft.Json.JsonProperty("continuations")]
    public List<Continuation> Continuations { get; set; }
}
