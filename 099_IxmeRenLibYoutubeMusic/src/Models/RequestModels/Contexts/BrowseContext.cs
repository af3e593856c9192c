using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body of a browse call. With a page type the service is told which kind of page the id opens,
/// as the site does for album and playlist pages.
/// </summary>
public class BrowseContext : BaseContext
{
    [JsonProperty("browseId")]
    public string BrowseId { get; }

    [JsonProperty("browseEndpointContextSupportedConfigs", NullValueHandling = NullValueHandling.Ignore)]
    public BrowseEndpointContextSupportedConfigs SupportedConfigs { get; }

    public BrowseContext(string browseId) : base(MusicClientName, MusicClientVersion)
    {
        BrowseId = browseId;
    }

    public BrowseContext(string browseId, PageType pageType) : this(browseId)
    {
        SupportedConfigs = new BrowseEndpointContextSupportedConfigs
        {
            BrowseEndpointContextMusicConfig = new BrowseEndpointContextMusicConfig
            {
                PageType = pageType.ToString()
            }
        };
    }
}
