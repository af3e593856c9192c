/*
 * Root create-playlist response whose Code is computed rather than stored, taking the
 * sub-response's code or BadRequest when Req0 is missing.
 */
using IxmeRen.Lib.QQMusic.Constants;
using IxmeRen.Lib.QQMusic.DTO.Responses.Interfaces;
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Responses.CreatePlaylist;

public class CreatePlaylistResponse: IQQResponse
{
    /// <summary>
    /// For example, a Req0 with code 1000 gives 1000, and no Req0 gives 2000; with no setter, an
    /// incoming code field is never stored here.
    /// </summary>
    [JsonProperty("code")] public int Code => Req0?.Code ?? QQMusicResponseCodes.BadRequest;

    [JsonProperty("req0")] public CreatePlaylistReq? Req0 { get; set; }
}
