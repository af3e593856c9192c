#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Row of a music shelf continuation page.
/// </summary>
public class ContentElement
{
    [Newtonsoft.Json.JsonProperty("musicResponsiveListItemRenderer")]
    public MusicResponsiveListItemRenderer MusicResponsiveListItemRenderer { get; set; }
}
