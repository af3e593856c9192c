using Newtonsoft.Json;

namespace IxmeRen.Lib.Bilibili.ResponseModels;

/// <summary>
/// The music that Bilibili recognized in a video's part.
/// </summary>
public class BilibiliBgmEntranceData
{
    [JsonProperty("music_info")]
    public BilibiliMusicInfo? MusicInfo { get; set; }
}

public class BilibiliMusicInfo
{
    [JsonProperty("music_id")]
    public string? MusicId { get; set; }
}

public class BilibiliMusicDetail
{
    [JsonProperty("music_title")]
    public string? MusicTitle { get; set; }

    [JsonProperty("origin_artist")]
    public string? OriginArtist { get; set; }

    [JsonProperty("album")]
    public string? Album { get; set; }
}
