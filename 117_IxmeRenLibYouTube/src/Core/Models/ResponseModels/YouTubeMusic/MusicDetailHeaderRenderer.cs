#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Header of an album page: the subtitle runs hold type, artist and year.
/// </summary>
public class MusicDetailHeaderRenderer
{
    [Newtonsoft.Json.JsonProperty("title")]
    public Title Title { get; set; }

    [Newtonsoft.Json.JsonProperty("subtitle")]
    public Subtitle Subtitle { get; set; }

    [Newtonsoft.Json.JsonProperty("thumbnail")]
    public MusicDetailHeaderRendererThumbnail Thumbnail { get; set; }
}
