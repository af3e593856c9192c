#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// PageType is the service's raw string, e.g. "MUSIC_PAGE_TYPE_ARTIST".
/// </summary>
public class BrowseEndpointContextMusicConfig
{
    [Newtonsoft.Json.JsonProperty("pageType")]
    public string PageType { get; set; }
}
