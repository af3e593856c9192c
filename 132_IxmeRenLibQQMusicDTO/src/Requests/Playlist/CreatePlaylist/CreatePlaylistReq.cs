/*
 * Create-playlist sub-request with the AddPlaylist method of the PlaylistBaseWrite module preset,
 * so callers only supply Param with the name.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.Playlist.CreatePlaylist;

public class CreatePlaylistReq
{
    [JsonProperty("module")] public string Module { get; set; } = "music.musicasset.PlaylistBaseWrite";
    [JsonProperty("method")] public string Method { get; set; } = "AddPlaylist";
    [JsonProperty("param")] public CreatePlaylistParam? Param { get; set; }
}
