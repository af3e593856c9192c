/*
 * Playlist header from the playlist detail response: its name and cover images, mapped from
 * camelCase JSON keys.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class PlaylistInfo
{
    [JsonProperty("playlistName")] 
    public string PlaylistName { get; set; } = default!;

    [JsonProperty("albumImage")] 
    public List<AlbumImageItem>? AlbumImages { get; set; }
}
