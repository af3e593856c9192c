#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Content of a play overlay.
/// </summary>
public class MusicItemThumbnailOverlayRendererContent
{
    [Newtonsoft.Json.JsonProperty("musicPlayButtonRenderer")]
    public MusicPlayButtonRenderer MusicPlayButtonRenderer { get; set; }
}
