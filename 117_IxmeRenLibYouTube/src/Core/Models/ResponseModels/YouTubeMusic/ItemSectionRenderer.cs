#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Section wrapping a shelf or grid on library pages.
/// </summary>
public class ItemSectionRenderer
{
    [Newtonsoft.Json.JsonProperty("contents")]
    public List<SectionListRendererContent> Contents { get; set; }
}
