/*
 * Top-level add-songs body that pairs the shared comm header with the sub-request under the req_1
 * key.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.AddSonglist;

public class AddSonglistRequest
{
    [JsonProperty("comm")]
    public QQComm? Comm { get; set; }

    [JsonProperty("req_1")]
    public AddSonglistReq? Req1 { get; set; }
}
