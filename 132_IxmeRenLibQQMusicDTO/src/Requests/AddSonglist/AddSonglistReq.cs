/*
 * Sub-request for adding songs, with the module and method names the service dispatches on preset,
 * so callers only need to set Param.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.AddSonglist;

public class AddSonglistReq
{
    [JsonProperty("module")]
    public string Module { get; set; } = "music.musicasset.PlaylistDetailWrite";

    [JsonProperty("method")]
    public string Method { get; set; } = "AddSonglist";

    [JsonProperty("param")]
    public AddSonglistParam Param { get; set; }
}
