/*
 * Two-column browse result holding the secondary contents and the tab list, both of which stay
 * null when the JSON lacks them.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared;

public class TwoColumnBrowseResultsRenderer
{
    [JsonProperty("secondaryContents")]
    public SecondaryContents SecondaryContents { get; set; }

    [JsonProperty("tabs")]
    public List<Tab> Tabs { get; set; }
}
