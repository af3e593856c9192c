/*
 * Payload for creating a playlist, carrying only the new playlist's name.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.Playlist.CreatePlaylist;

public class CreatePlaylistParam
{
    [JsonProperty("dirName")] public string? DirName { get; set; }
}
