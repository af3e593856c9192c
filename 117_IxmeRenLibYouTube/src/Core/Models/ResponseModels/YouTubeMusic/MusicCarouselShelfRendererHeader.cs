#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Header of a carousel.
/// </summary>
public class MusicCarouselShelfRendererHeader
{
    [Newtonsoft.Json.JsonProperty("musicCarouselShelfBasicHeaderRenderer")]
    public MusicCarouselShelfBasicHeaderRenderer MusicCarouselShelfBasicHeaderRenderer { get; set; }
}
