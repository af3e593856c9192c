#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Account menu; each section lists the channels of one Google account.
/// </summary>
public class MultiPageMenuRenderer
{
    [Newtonsoft.Json.JsonProperty("sections")]
    public List<Section> Sections { get; set; }
}
