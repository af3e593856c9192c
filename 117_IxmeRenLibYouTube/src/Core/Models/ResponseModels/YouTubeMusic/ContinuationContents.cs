#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Body of a continuation reply; exactly one member is set, matching the kind of list that is paged.
/// </summary>
public class ContinuationContents
{
    [Newtonsoft.Json.JsonProperty("sectionListContinuation")]
    public SectionListRenderer SectionListContinuation { get; set; }

    [Newtonsoft.Json.JsonProperty("gridContinuation")]
    public GridRenderer GridContinuation { get; set; }

    [Newtonsoft.Json.JsonProperty("musicShelfContinuation")]
    public MusicShelfContinuation MusicShelfContinuation { get; set; }

    [Newtonsoft.Json.JsonProperty("musicPlaylistShelfContinuation")]
    public MusicPlaylistShelfContinuation MusicPlaylistShelfContinuation { get; set; }
}
