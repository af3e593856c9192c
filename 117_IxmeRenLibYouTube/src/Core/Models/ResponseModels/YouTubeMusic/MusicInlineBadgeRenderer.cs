#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Inline badge; its icon type tells which badge it is.
/// </summary>
public class MusicInlineBadgeRenderer
{
    [Newtonsoft.Json.JsonProperty("icon")]
    public Icon Icon { get; set; }
}
