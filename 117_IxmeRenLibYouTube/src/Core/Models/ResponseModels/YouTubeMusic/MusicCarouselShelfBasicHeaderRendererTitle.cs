#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Title of a carousel or artist header, as runs.
/// </summary>
public class MusicCarouselShelfBasicHeaderRendererTitle
{
    [Newtonsoft.Json.JsonProperty("runs")]
    public List<Run> Runs { get; set; }
}
