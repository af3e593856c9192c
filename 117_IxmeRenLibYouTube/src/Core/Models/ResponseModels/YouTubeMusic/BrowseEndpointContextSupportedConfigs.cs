#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Carries the page type of a browse link.
/// </summary>
public class BrowseEndpointContextSupportedConfigs
{
    [Newtonsoft.Json.JsonProperty("browseEndpointContextMusicConfig")]
    public BrowseEndpointContextMusicConfig BrowseEndpointContextMusicConfig { get; set; }
}
