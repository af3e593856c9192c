/*
 * Song record deserialized with Newtonsoft.Json, each property named after the JSON key in its
 * attribute. KuGouApi also reads an album page's embedded script JSON into this type, only to get
 * AlbumId. The last three properties are derived rather than deserialized: ImageUrl fills the size
 * placeholder, and Title and Artist prefer the explicit name fields, falling back to splitting
 * Filename so callers get display text without parsing it themselves.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.KuGou.Models;

public class Track {
    [JsonProperty("hash")]
    public string Hash { get; set; }

    [JsonProperty("sqfilesize")]
    public int Sqfilesize { get; set; }

    [JsonProperty("sqprivilege")]
    public int Sqprivilege { get; set; }

    [JsonProperty("pay_type_sq")]
    public int PayTypeSq { get; set; }

    [JsonProperty("bitrate")]
    public int Bitrate { get; set; }

    [JsonProperty("pkg_price_sq")]
    public int PkgPriceSq { get; set; }

    [JsonProperty("has_accompany")]
    public int HasAccompany { get; set; }

    /// <summary>
    /// Typed as object, so any JSON shape under this key deserializes without error.
    /// </summary>
    [JsonProperty("musical")]
    public object Musical { get; set; }

    [JsonProperty("topic_url_320")]
    public string TopicUrl320 { get; set; }

    [JsonProperty("sqhash")]
    public string Sqhash { get; set; }

    [JsonProperty("fail_process")]
    public int FailProcess { get; set; }

    [JsonProperty("pkg_price")]
    public int PkgPrice { get; set; }

    [JsonProperty("rp_type")]
    public string RpType { get; set; }

    /// <summary>
    /// A string here, which KuGouApi passes unchanged to AlbumEndpoint.GetItemById.
    /// </summary>
    [JsonProperty("album_id")]
    public string AlbumId { get; set; }

    [JsonProperty("mvhash")]
    public string Mvhash { get; set; }

    [JsonProperty("extname")]
    public string Extname { get; set; }

    [JsonProperty("topic_url_sq")]
    public string TopicUrlSq { get; set; }

    /// <summary>
    /// C# identifiers cannot begin with a digit, so keys starting with "320" map to properties
    /// prefixed with an underscore.
    /// </summary>
    [JsonProperty("320hash")]
    public string _320hash { get; set; }

    [JsonProperty("price_sq")]
    public int PriceSq { get; set; }

    [JsonProperty("inlist")]
    public int Inlist { get; set; }

    [JsonProperty("m4afilesize")]
    public int M4afilesize { get; set; }

    [JsonProperty("pay_type_320")]
    public int PayType320 { get; set; }

    [JsonProperty("320filesize")]
    public int _320filesize { get; set; }

    [JsonProperty("origin_hash")]
    public string OriginHash { get; set; }

    [JsonProperty("filename")]
    public string Filename { get; set; }

    [JsonProperty("feetype")]
    public int Feetype { get; set; }

    [JsonProperty("price")]
    public int Price { get; set; }

    [JsonProperty("price_320")]
    public int Price320 { get; set; }

    [JsonProperty("audio_id")]
    public int AudioId { get; set; }

    [JsonProperty("pay_type")]
    public int PayType { get; set; }

    [JsonProperty("fail_process_320")]
    public int FailProcess320 { get; set; }

    [JsonProperty("remark")]
    public string Remark { get; set; }

    [JsonProperty("filesize")]
    public int Filesize { get; set; }

    [JsonProperty("album_audio_id")]
    public int AlbumAudioId { get; set; }

    [JsonProperty("topic_url")]
    public string TopicUrl { get; set; }

    [JsonProperty("rp_publish")]
    public int RpPublish { get; set; }

    [JsonProperty("privilege")]
    public int Privilege { get; set; }

    /// <summary>
    /// An integer, unlike the scraped model's text Duration.
    /// </summary>
    [JsonProperty("duration")]
    public int Duration { get; set; }

    [JsonProperty("pkg_price_320")]
    public int PkgPrice320 { get; set; }

    [JsonProperty("320privilege")]
    public int _320privilege { get; set; }

    [JsonProperty("old_cpy")]
    public int OldCpy { get; set; }

    [JsonProperty("fail_process_sq")]
    public int FailProcessSq { get; set; }

    [JsonProperty("sourceid")]
    public int Sourceid { get; set; }

    [JsonProperty("ownercount")]
    public int Ownercount { get; set; }

    [JsonProperty("songname")]
    public string Songname { get; set; }

    [JsonProperty("album_name")]
    public string AlbumName { get; set; }

    [JsonProperty("songname_original")]
    public string SongnameOriginal { get; set; }

    [JsonProperty("Accompany")]
    public int Accompany { get; set; }

    [JsonProperty("othername_original")]
    public string OthernameOriginal { get; set; }

    [JsonProperty("topic")]
    public string Topic { get; set; }

    [JsonProperty("othername")]
    public string Othername { get; set; }

    [JsonProperty("isnew")]
    public int Isnew { get; set; }

    [JsonProperty("fold_type")]
    public int FoldType { get; set; }

    [JsonProperty("srctype")]
    public int Srctype { get; set; }

    [JsonProperty("singername")]
    public string Singername { get; set; }

    [JsonProperty("source")]
    public string Source { get; set; }

    [JsonProperty("isoriginal")]
    public int Isoriginal { get; set; }

    [JsonProperty("imgurl")]
    public string Imgurl { get; set; }

    /// <summary>
    /// The "{size}" placeholder becomes 100, and a null Imgurl gives null.
    /// </summary>
    public string? ImageUrl => Imgurl?.Replace("{size}", "100");

    /// <summary>
    /// Songname wins whenever it is non-null, even when empty. Otherwise Filename is split on " -
    /// ": "A - B" gives "B", "A - B - C" gives only "B", and a name without the separator is
    /// returned whole.
    /// </summary>
    public string? Title => Songname ?? (Filename.Split(" - ") is { Length: > 1 } parts ? parts[1] : Filename);

    /// <summary>
    /// Singername wins whenever it is non-null. Otherwise "A - B" gives "A", and a Filename without
    /// " - " gives null rather than the whole name.
    /// </summary>
    public string? Artist => Singername ?? (Filename.Split(" - ") is { Length: > 1 } parts ? parts[0] : null);
}
