/*
 * One playlist shelf row, holding a track list item, a continuation item, or both; any key absent
 * from the JSON leaves its property null.
 */
#nullable disable

using System.Text.Json.Serialization;

using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube;

using YouTubeContinuationItemRenderer = IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.ContinuationItemRenderer;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicPlaylistShelfRendererContent
{
    [Newtonsoft.Json.JsonProperty("musicResponsiveListItemRenderer")]
    public MusicResponsiveListItemRenderer MusicResponsiveListItemRenderer { get; set; }

    /// <summary>
    /// Typed through the alias to the YouTube namespace's continuation renderer, not a
    /// music-specific one.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("continuationItemRenderer")]
    public YouTubeContinuationItemRenderer ContinuationItemRenderer { get; set; }
}
