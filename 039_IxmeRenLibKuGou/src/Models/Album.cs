/*
 * Album record deserialized with Newtonsoft.Json, each property bound to the JSON key named in its
 * attribute; intro, image and Tracks come from ItemWithTracks.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.KuGou.Models;

public class Album : ItemWithTracks {
    [JsonProperty("albumname")]
    public string Albumname { get; set; }

    [JsonProperty("play_count")]
    public int PlayCount { get; set; }

    /// <summary>
    /// AlbumEndpoint turns this into a string id when it requests the album's tracks.
    /// </summary>
    [JsonProperty("albumid")]
    public int Albumid { get; set; }

    [JsonProperty("category")]
    public int Category { get; set; }

    [JsonProperty("singername")]
    public string Singername { get; set; }

    [JsonProperty("sextype")]
    public int Sextype { get; set; }

    [JsonProperty("songcount")]
    public int Songcount { get; set; }

    [JsonProperty("privilege")]
    public int Privilege { get; set; }

    [JsonProperty("collectcount")]
    public int Collectcount { get; set; }

    [JsonProperty("singerid")]
    public int Singerid { get; set; }

    [JsonProperty("subscribe_total")]
    public int SubscribeTotal { get; set; }

    [JsonProperty("publishtime")]
    public string Publishtime { get; set; }

    [JsonProperty("auxiliary")]
    public string Auxiliary { get; set; }

    [JsonProperty("cd_url")]
    public string CdUrl { get; set; }

    [JsonProperty("isfirst")]
    public int Isfirst { get; set; }

    [JsonProperty("moviesmark")]
    public string Moviesmark { get; set; }

    [JsonProperty("buycount")]
    public int Buycount { get; set; }

    public override string Url => $"https://www.kugou.com/album/info/{Albumid}";
}
