/*
 * One tab of a browse response, binding selected, content, trackingParams, tabIdentifier and
 * endpoint from JSON. Its content and endpoint types come from the YouTubeMusic models.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared;

public class TabRenderer
{
    [JsonProperty("selected")]
    public bool Selected { get; set; }

    [JsonProperty("content")]
    public TabRendererContent Content { get; set; }

    [JsonProperty("trackingParams")]
    public string TrackingParams { get; set; }

    [JsonProperty("tabIdentifier")]
    public string TabIdentifier { get; set; }

    [JsonProperty("endpoint")]
    public Endpoint Endpoint { get; set; }
}
