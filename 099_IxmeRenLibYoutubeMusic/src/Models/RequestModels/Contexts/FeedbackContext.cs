using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body of the feedback call: each token adds a track to, or removes it from, the library.
/// </summary>
public class FeedbackContext : BaseContext
{
    [JsonProperty("feedbackTokens")]
    public List<string> FeedbackTokens { get; }

    public FeedbackContext(IEnumerable<string> feedbackTokens) : base(MusicClientName, MusicClientVersion)
    {
        FeedbackTokens = feedbackTokens.ToList();
    }
}
