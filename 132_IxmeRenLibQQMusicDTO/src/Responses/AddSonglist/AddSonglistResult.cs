/*
 * Playlist details returned after adding songs: its dirId, name and tid.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Responses.AddSonglist;

public class AddSonglistResult
{
    [JsonProperty("dirId")]
    public long DirId { get; set; }

    [JsonProperty("dirName")]
    public string? DirName { get; set; }

    [JsonProperty("tid")]
    public long Tid { get; set; }
}
