/*
 * Add-songs result payload, holding a return code plus the affected playlist's details, which may
 * be absent.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Responses.AddSonglist;

public class AddSonglistData
{
    [JsonProperty("retCode")]
    public int RetCode { get; set; }
    
    [JsonProperty("result")]
    public AddSonglistResult? Result { get; set; }
}
