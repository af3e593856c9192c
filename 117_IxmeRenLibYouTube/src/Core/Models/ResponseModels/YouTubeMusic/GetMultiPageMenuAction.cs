#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Carries the account menu.
/// </summary>
public class GetMultiPageMenuAction
{
    [Newtonsoft.Json.JsonProperty("menu")]
    public MultiPageMenu Menu { get; set; }
}
