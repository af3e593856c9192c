/*
 * Continuation token for fetching the next page, with the click tracking params sent alongside it.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class NextContinuationData
{
    [Newtonsoft.Json.JsonProperty("continuation")]
    public string Continuation { get; set; }

    [Newtonsoft.Json.JsonProperty("clickTrackingParams")]
    public string ClickTrackingParams { get; set; }
}
