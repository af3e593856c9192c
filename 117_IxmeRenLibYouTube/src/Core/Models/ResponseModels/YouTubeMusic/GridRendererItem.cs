#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// One tile of a grid or carousel; carousels of tracks (quick picks, related songs) hold list rows
/// instead.
/// </summary>
public class GridRendererItem
{
    [Newtonsoft.Json.JsonProperty("musicTwoRowItemRenderer")]
    public MusicTwoRowItemRenderer MusicTwoRowItemRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("musicResponsiveListItemRenderer")]
    public MusicResponsiveListItemRenderer MusicResponsiveListItemRenderer { get; set; }
}
