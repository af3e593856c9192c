/*
 * Maps the first page of a playlist shelf: its playlist id, row items, tracking params, reorder
 * flag and the continuation entries for further rows.
 */
#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicPlaylistShelfRenderer
{
    [Newtonsoft.Json.JsonProperty("playlistId")]
    public string PlaylistId { get; set; }

    [Newtonsoft.Json.JsonProperty("contents")]
    public List<MusicPlaylistShelfRendererContent> Contents { get; set; }

    /// <summary>
    /// A non-nullable long, so a missing key leaves it 0.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("collapsedItemCount")]
    public long CollapsedItemCount { get; set; }

    [Newtonsoft.Json.JsonProperty("trackingParams")]
    public string TrackingParams { get; set; }

    /// <summary>
    /// A missing key leaves this false.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("contentsReorderable")]
    public bool ContentsReorderable { get; set; }

    [Newtonsoft.Json.JsonProperty("continuations")]
    public List<Continuation> Continuations { get; set; }
}
