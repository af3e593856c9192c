#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Account menu wrapper.
/// </summary>
public class MultiPageMenu
{
    [Newtonsoft.Json.JsonProperty("multiPageMenuRenderer")]
    public MultiPageMenuRenderer MultiPageMenuRenderer { get; set; }
}
