#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// One badge of a list item, such as the explicit mark.
/// </summary>
public class Badge
{
    [Newtonsoft.Json.JsonProperty("musicInlineBadgeRenderer")]
    public MusicInlineBadgeRenderer MusicInlineBadgeRenderer { get; set; }
}
