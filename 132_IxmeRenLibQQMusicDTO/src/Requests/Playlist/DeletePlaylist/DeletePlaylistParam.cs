/*
 * Payload for deleting a playlist, which names the playlist by its dirId.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QQMusic.DTO.Requests.Playlist.DeletePlaylist;

public class DeletePlaylistParam
{
    [JsonProperty("dirId")]
    public long DirId { get; set; }
}
