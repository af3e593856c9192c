#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Navigation target of a tab; the related tab of a watch page opens a browse page.
/// </summary>
public class Endpoint
{
    [Newtonsoft.Json.JsonProperty("browseEndpoint")]
    public BrowseEndpoint BrowseEndpoint { get; set; }
}
