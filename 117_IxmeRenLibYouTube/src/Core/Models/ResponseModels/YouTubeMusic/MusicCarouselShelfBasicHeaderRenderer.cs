#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Carousel header; the title names the carousel.
/// </summary>
public class MusicCarouselShelfBasicHeaderRenderer
{
    [Newtonsoft.Json.JsonProperty("title")]
    public MusicCarouselShelfBasicHeaderRendererTitle Title { get; set; }
}
