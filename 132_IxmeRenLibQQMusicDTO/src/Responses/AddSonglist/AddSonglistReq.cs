/*
 * Wrapper for the req_1 sub-response, holding its code and an optional data payload.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Responses.AddSonglist;

public class AddSonglistReq
{
    [JsonProperty("code")]
    public int Code { get; set; }

    [JsonProperty("data")]
    public AddSonglistData? Data { get; set; }
}
