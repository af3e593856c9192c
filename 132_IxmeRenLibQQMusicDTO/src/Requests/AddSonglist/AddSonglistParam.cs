/*
 * Payload for adding songs, with the target playlist id under dirId and the songs to add under
 * v_songInfo.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.AddSonglist;

public class AddSonglistParam
{
    [JsonProperty("dirId")]
    public long DirId { get; set; }

    [JsonProperty("v_songInfo")]
    public List<SongInfo> SongInfo { get; set; }
}
