#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Fixed column of a list row, such as the duration.
/// </summary>
public class FixedColumn
{
    [Newtonsoft.Json.JsonProperty("musicResponsiveListItemFixedColumnRenderer")]
    public MusicResponsiveListItemFixedColumnRenderer MusicResponsiveListItemFixedColumnRenderer { get; set; }
}
