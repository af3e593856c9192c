/*
 * Details of a newly created playlist as the service returns them: tid, dirId and name.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Responses.CreatePlaylist;

public class CreatePlaylistResult
{
    [JsonProperty("tid")] public long Tid { get; set; }

    [JsonProperty("dirId")] public long DirId { get; set; }

    [JsonProperty("dirName")] public string DirName { get; set; }
}
