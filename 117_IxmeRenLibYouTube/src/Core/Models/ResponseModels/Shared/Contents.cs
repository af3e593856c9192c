/*
 * Models the "contents" object of a response as a set of optional renderer slots. Newtonsoft.Json
 * fills only the slots whose keys appear in the JSON and leaves the rest null, so a reader must
 * check each slot before walking into it. MainAppWebResponseContext and Tab are small holders that
 * other response models embed.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared;

public class Contents
{
    /// <summary>
    /// The fully qualified type names bind these slots to the YouTubeMusic renderer models.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("singleColumnBrowseResultsRenderer")]
    public IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.SingleColumnBrowseResultsRenderer SingleColumnBrowseResultsRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("twoColumnBrowseResultsRenderer")]
    public TwoColumnBrowseResultsRenderer TwoColumnBrowseResultsRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("sectionListRenderer")]
    public IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.SectionListRenderer SectionListRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("tabbedSearchResultsRenderer")]
    public IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.TabbedSearchResultsRenderer TabbedSearchResultsRenderer { get; set; }

    [Newtonsoft.Json.JsonProperty("singleColumnMusicWatchNextResultsRenderer")]
    public IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.SingleColumnMusicWatchNextResultsRenderer SingleColumnMusicWatchNextResultsRenderer { get; set; }
}

public class MainAppWebResponseContext
{
    [Newtonsoft.Json.JsonProperty("datasyncId")]
    public string DatasyncId { get; set; }
}

public class Tab
{
    [Newtonsoft.Json.JsonProperty("tabRenderer")]
    public TabRenderer TabRenderer { get; set; }
}
