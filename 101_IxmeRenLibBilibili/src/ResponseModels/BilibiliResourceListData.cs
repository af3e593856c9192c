using Newtonsoft.Json;

namespace IxmeRen.Lib.Bilibili.ResponseModels;

/// <summary>
/// One page of a list's videos.
/// </summary>
public class BilibiliResourceListData
{
    [JsonProperty("media_list")]
    public List<BilibiliResource>? MediaList { get; set; }

    [JsonProperty("has_more")]
    public bool HasMore { get; set; }
}

/// <summary>
/// A video of a list; its id and type are the cursor of the next page.
/// </summary>
public class BilibiliResource
{
    [JsonProperty("id")]
    public long Id { get; set; }

    [JsonProperty("type")]
    public int Type { get; set; }

    [JsonProperty("title")]
    public string? Title { get; set; }

    [JsonProperty("cover")]
    public string? Cover { get; set; }

    [JsonProperty("pages")]
    public List<BilibiliPage>? Pages { get; set; }
}

/// <summary>
/// A part of a video.
/// </summary>
public class BilibiliPage
{
    [JsonProperty("id")]
    public long Id { get; set; }

    [JsonProperty("title")]
    public string? Title { get; set; }

    /// <summary>
    /// In seconds.
    /// </summary>
    [JsonProperty("duration")]
    public long Duration { get; set; }
}
