using Newtonsoft.Json;

namespace IxmeRen.Lib.Bilibili.ResponseModels;

/// <summary>
/// The page state of a list page (window.__INITIAL_STATE__): the list's info, its key, and why it
/// was refused.
/// </summary>
public class BilibiliInitialState
{
    [JsonProperty("mediaListInfo")]
    public BilibiliMediaListInfo? MediaListInfo { get; set; }

    [JsonProperty("playlist")]
    public BilibiliListKey? Playlist { get; set; }

    [JsonProperty("listError")]
    public BilibiliListError? ListError { get; set; }
}

public class BilibiliMediaListInfo
{
    [JsonProperty("title")]
    public string? Title { get; set; }

    [JsonProperty("cover")]
    public string? Cover { get; set; }

    [JsonProperty("intro")]
    public string? Intro { get; set; }

    [JsonProperty("upper")]
    public BilibiliUpper? Upper { get; set; }
}

/// <summary>
/// The user who made the list.
/// </summary>
public class BilibiliUpper
{
    [JsonProperty("name")]
    public string? Name { get; set; }
}

/// <summary>
/// What the resource list API takes to name a list: its type and id.
/// </summary>
public class BilibiliListKey
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("type")]
    public int Type { get; set; }
}

public class BilibiliListError
{
    [JsonProperty("reason")]
    public string? Reason { get; set; }
}
