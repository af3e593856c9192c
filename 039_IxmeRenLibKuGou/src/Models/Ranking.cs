/*
 * Chart record deserialized with Newtonsoft.Json, adding its rank id, name, type and banners.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.KuGou.Models;

public class Ranking : ItemWithTracks {
    [JsonProperty("rankid")]
    public int Rankid { get; set; }

    [JsonProperty("rankname")]
    public string Rankname { get; set; }

    [JsonProperty("ranktype")]
    public int Ranktype { get; set; }

    [JsonProperty("bannerurl")]
    public string Bannerurl { get; set; }

    [JsonProperty("banner7url")]
    public string Banner7url { get; set; }

    public override string Url => $"https://www.kugou.com/yy/rank/home/1-{Rankid}.html";
}
