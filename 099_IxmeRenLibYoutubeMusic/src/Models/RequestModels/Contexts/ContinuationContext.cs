using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body that asks a browse call for the page after the one that gave the token.
/// </summary>
public class ContinuationContext : BaseContext
{
    [JsonProperty("continuation")]
    public string Continuation { get; }

    public ContinuationContext(string continuation) : base(MusicClientName, MusicClientVersion)
    {
        Continuation = continuation;
    }
}
