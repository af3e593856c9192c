#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Icon reference; IconType is the service's icon name, e.g. "MUSIC_EXPLICIT_BADGE".
/// </summary>
public class Icon
{
    [Newtonsoft.Json.JsonProperty("iconType")]
    public string IconType { get; set; }
}
