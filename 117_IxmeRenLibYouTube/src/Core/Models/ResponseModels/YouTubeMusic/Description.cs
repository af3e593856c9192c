#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Formatted text given as runs.
/// </summary>
public class Description
{
    [Newtonsoft.Json.JsonProperty("runs")]
    public List<Run> Runs { get; set; }
}
