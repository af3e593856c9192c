#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// One run of a subscriber count, e.g. "1.2M".
/// </summary>
public class SubscriberCountTextRunsItem
{
    [Newtonsoft.Json.JsonProperty("text")]
    public string Text { get; set; }
}
