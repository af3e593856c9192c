#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Paging entry of a shelf or grid; the next token is read from NextContinuationData.
/// </summary>
public class Continuation
{
    [Newtonsoft.Json.JsonProperty("nextContinuationData")]
    public NextContinuationData NextContinuationData { get; set; }
}
