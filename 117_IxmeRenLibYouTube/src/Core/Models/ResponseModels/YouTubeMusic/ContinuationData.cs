#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Paging token of a section list or shelf.
/// </summary>
public class ContinuationData
{
    [Newtonsoft.Json.JsonProperty("continuation")]
    public string Continuation { get; set; }
}
