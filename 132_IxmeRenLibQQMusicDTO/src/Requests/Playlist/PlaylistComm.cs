/*
 * Smaller common header shared by create and delete requests, which lacks the version, notice and
 * g_tk fields of QQComm; Uin stays null unless set.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.Playlist;

public class PlaylistComm
{
    [JsonProperty("uin")] public string? Uin { get; set; }
    [JsonProperty("format")] public string Format { get; set; } = "json";
    [JsonProperty("inCharset")] public string InCharset { get; set; } = "utf-8";
    [JsonProperty("outCharset")] public string OutCharset { get; set; } = "utf-8";
    [JsonProperty("platform")] public string Platform { get; set; } = "yqq.json";
}
