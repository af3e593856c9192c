#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Body of the account switcher reply.
/// </summary>
public class Data
{
    [Newtonsoft.Json.JsonProperty("actions")]
    public List<DataAction> Actions { get; set; }
}
