/*
 * Common header sent with add-songs requests, where format, charset, platform and several numeric
 * fields carry fixed defaults and the user id starts unset.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.AddSonglist;

public class QQComm
{
    [JsonProperty("format")]
    public string Format { get; set; } = "json";

    [JsonProperty("inCharset")]
    public string InCharset { get; set; } = "utf-8";

    [JsonProperty("outCharset")]
    public string OutCharset { get; set; } = "utf-8";

    [JsonProperty("platform")]
    public string Platform { get; set; } = "yqq.json";

    [JsonProperty("needNewCode")]
    public int NeedNewCode { get; set; } = 1;

    /// <summary>
    /// Has no default, so under Newtonsoft's default settings it is written as null unless the
    /// caller sets it.
    /// </summary>
    [JsonProperty("uin")]
    public string Uin { get; set; }

    [JsonProperty("cv")]
    public int Cv { get; set; } = 4747474;

    [JsonProperty("ct")]
    public int Ct { get; set; } = 24;

    [JsonProperty("notice")]
    public int Notice { get; set; }

    /// <summary>
    /// GtkNew and Gtk, like Notice, default to 0 and are sent as 0 unless the caller sets them.
    /// </summary>
    [JsonProperty("g_tk_new_20200303")]
    public int GtkNew { get; set; }

    [JsonProperty("g_tk")]
    public int Gtk { get; set; }
}
