using AmazonMusic.Models.ResponseModels.Internal;
using Newtonsoft.Json;

namespace IxmeRen.Lib.AmazonMusic.Models.ResponseModels;

/// <summary>
/// The library's tracks that a getTracks call selects.
/// </summary>
public class Tracks
{
    [JsonProperty("resultList")]
    public List<ResultList> ResultList { get; set; } = new();

    [JsonProperty("nextResultsToken")]
    public string NextResultsToken { get; set; }
}

/// <summary>
/// The library's ids of catalogue tracks, by ASIN.
/// </summary>
public class TrackIdsByAsin
{
    [JsonProperty("trackIdsByAsin")]
    public Dictionary<string, string> Ids { get; set; } = new();
}

/// <summary>
/// The playlist after tracks were appended to it.
/// </summary>
public class AppendTracksToPlaylistResponse
{
    [JsonProperty("bannerArt")]
    public global::AmazonMusic.Models.Art BannerArt { get; set; }

    [JsonProperty("fourSquareArt")]
    public global::AmazonMusic.Models.Art FourSquareArt { get; set; }

    [JsonProperty("socialSharingErrors")]
    public List<object> SocialSharingErrors { get; set; }

    [JsonProperty("version")]
    public string Version { get; set; }
}
