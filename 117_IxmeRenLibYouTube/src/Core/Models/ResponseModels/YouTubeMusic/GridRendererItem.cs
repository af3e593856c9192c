#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// One tile of a grid or carousel.
/// </summary>
public class GridRendererItem
{
    [Newtonsoft.Json.JsonProperty("musicTwoRowItemRenderer")]
    public MusicTwoRowItemRenderer MusicTwoRowItemRenderer { get; set; }
}
