#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Action of the account switcher reply that opens the account menu.
/// </summary>
public class DataAction
{
    [Newtonsoft.Json.JsonProperty("getMultiPageMenuAction")]
    public GetMultiPageMenuAction GetMultiPageMenuAction { get; set; }
}
