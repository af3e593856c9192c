#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Tile with a title row and a subtitle row (album, playlist, single).
/// </summary>
public class MusicTwoRowItemRenderer
{
    [Newtonsoft.Json.JsonProperty("title")]
    public Title Title { get; set; }

    [Newtonsoft.Json.JsonProperty("subtitle")]
    public Subtitle Subtitle { get; set; }

    [Newtonsoft.Json.JsonProperty("navigationEndpoint")]
    public NavigationEndpoint NavigationEndpoint { get; set; }

    [Newtonsoft.Json.JsonProperty("thumbnailRenderer")]
    public MusicResponsiveListItemRendererThumbnail ThumbnailRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("thumbnailOverlay")]
    public Overlay ThumbnailOverlay { get; set; }
}
