#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// One command of a queue-add endpoint or of a reply's action list.
/// </summary>
public class Command
{
    [Newtonsoft.Json.JsonProperty("addToToastAction")]
    public AddToToastAction AddToToastAction { get; set; }
}
