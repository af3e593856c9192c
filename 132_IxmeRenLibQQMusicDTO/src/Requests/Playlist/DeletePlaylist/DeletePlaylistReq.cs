/*
 * Delete-playlist sub-request that shares the create request's module but presets the DelPlaylist
 * method, so only Param needs setting.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.Playlist.DeletePlaylist;

public class DeletePlaylistReq
{
    [JsonProperty("module")] public string Module { get; set; } = "music.musicasset.PlaylistBaseWrite";
    [JsonProperty("method")] public string Method { get; set; } = "DelPlaylist";
    [JsonProperty("param")] public DeletePlaylistParam? Param { get; set; }
}
