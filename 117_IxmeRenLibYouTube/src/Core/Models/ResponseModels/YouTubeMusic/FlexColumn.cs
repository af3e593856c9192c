#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Flexible column of a list row: title first, then artist, album and so on.
/// </summary>
public class FlexColumn
{
    [Newtonsoft.Json.JsonProperty("musicResponsiveListItemFlexColumnRenderer")]
    public MusicResponsiveListItemFlexColumnRenderer MusicResponsiveListItemFlexColumnRenderer { get; set; }
}
