/*
 * One song to add, identified by an unsigned id and a song type number.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.AddSonglist;

public class SongInfo
{
    [JsonProperty("songId")]
    public ulong SongId { get; set; }

    [JsonProperty("songType")]
    public int SongType { get; set; }
}
