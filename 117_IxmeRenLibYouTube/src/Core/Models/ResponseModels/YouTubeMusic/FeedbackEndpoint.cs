#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Feedback call of a menu item; the token adds or removes a library track.
/// </summary>
public class FeedbackEndpoint
{
    [Newtonsoft.Json.JsonProperty("feedbackToken")]
    public string FeedbackToken { get; set; }
}
