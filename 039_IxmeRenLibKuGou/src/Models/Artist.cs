/*
 * Singer record deserialized with Newtonsoft.Json from the keys named in its attributes, plus
 * albums attached later.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.KuGou.Models;

public class Artist : ItemWithTracks {
    [JsonProperty("peripherycount")]
    public int Peripherycount { get; set; }

    [JsonProperty("is_settled_author")]
    public int IsSettledAuthor { get; set; }

    [JsonProperty("mvcount")]
    public int Mvcount { get; set; }

    [JsonProperty("singername")]
    public string Singername { get; set; }

    [JsonProperty("style")]
    public int Style { get; set; }

    [JsonProperty("songcount")]
    public int Songcount { get; set; }

    [JsonProperty("profile")]
    public string Profile { get; set; }

    [JsonProperty("has_long_intro")]
    public int HasLongIntro { get; set; }

    /// <summary>
    /// ArtistEndpoint turns this into the string id for track and album requests.
    /// </summary>
    [JsonProperty("singerid")]
    public int Singerid { get; set; }

    [JsonProperty("identity")]
    public int Identity { get; set; }

    [JsonProperty("grade")]
    public int Grade { get; set; }

    [JsonProperty("albumcount")]
    public int Albumcount { get; set; }

    /// <summary>
    /// No JSON attribute; ArtistEndpoint fills this from a separate request.
    /// </summary>
    public List<Album> Albums { get; set; }

    public override string Url => $"https://www.kugou.com/singer/info/{Singerid}";
}
