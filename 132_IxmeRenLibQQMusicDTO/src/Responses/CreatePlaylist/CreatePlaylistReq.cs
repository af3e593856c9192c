/*
 * Create-playlist sub-response, which exposes its code through IQQReq alongside a data payload
 * that may be absent.
 */
using IxmeRen.Lib.QQMusic.DTO.Responses.Interfaces;
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Responses.CreatePlaylist;

public class CreatePlaylistReq: IQQReq
{
    [JsonProperty("code")] public int Code { get; set; }

    [JsonProperty("data")] public CreatePlaylistData? Data { get; set; }
}
