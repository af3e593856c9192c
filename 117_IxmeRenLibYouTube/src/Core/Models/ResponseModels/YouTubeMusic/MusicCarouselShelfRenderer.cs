#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Carousel of the home or channel page; its items are tiles.
/// </summary>
public class MusicCarouselShelfRenderer
{
    [Newtonsoft.Json.JsonProperty("header")]
    public MusicCarouselShelfRendererHeader Header { get; set; }

    [Newtonsoft.Json.JsonProperty("contents")]
    public List<GridRendererItem> Contents { get; set; }
}
