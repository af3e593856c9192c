/*
 * Top-level create-playlist body, made of the shared PlaylistComm header plus the sub-request
 * under req_0.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.Playlist.CreatePlaylist;

public class CreatePlaylistRequest
{
    [JsonProperty("comm")] public PlaylistComm? Comm { get; set; }
    [JsonProperty("req_0")] public CreatePlaylistReq? Req0 { get; set; }
}
