#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Link to a browse page; BrowseId names the album, artist, playlist or library page.
/// </summary>
public class BrowseEndpoint
{
    [Newtonsoft.Json.JsonProperty("browseId")]
    public string BrowseId { get; set; }

    [Newtonsoft.Json.JsonProperty("browseEndpointContextSupportedConfigs")]
    public BrowseEndpointContextSupportedConfigs BrowseEndpointContextSupportedConfigs { get; set; }
}
