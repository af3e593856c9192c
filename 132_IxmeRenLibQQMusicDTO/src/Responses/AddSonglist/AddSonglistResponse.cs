/*
 * Root add-songs response, holding an overall code plus the sub-response found under req_1.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Responses.AddSonglist;

public class AddSonglistResponse
{
    [JsonProperty("code")]
    public int Code { get; set; }

    [JsonProperty("req_1")]
    public AddSonglistReq? Req1 { get; set; }
}
