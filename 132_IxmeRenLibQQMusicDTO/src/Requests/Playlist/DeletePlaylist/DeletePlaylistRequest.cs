/*
 * Top-level delete-playlist body, built like the create body from PlaylistComm plus the
 * sub-request under req_0.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.Playlist.DeletePlaylist;

public class DeletePlaylistRequest
{
    [JsonProperty("comm")] public PlaylistComm? Comm { get; set; }
    [JsonProperty("req_0")] public DeletePlaylistReq? Req0 { get; set; }
}
