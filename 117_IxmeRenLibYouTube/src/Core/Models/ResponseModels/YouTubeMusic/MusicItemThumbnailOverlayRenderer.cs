#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Play overlay of a tile or row; its play button links the item's playlist.
/// </summary>
public class MusicItemThumbnailOverlayRenderer
{
    [Newtonsoft.Json.JsonProperty("content")]
    public MusicItemThumbnailOverlayRendererContent Content { get; set; }
}
