using IxmeRen.Lib.LetrasMusBr.Models.Track;
using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.Playlist;

/// <summary>
/// Playlist model
/// </summary>
public class Playlist : ItemBase
{ 
    /// <summary>
    /// list of songs on the playlist add to playlist
    /// </summary>
    [JsonProperty("SongList")]
    public List<Song> SongList { get; set; }
    
    /// <summary>
    /// Playlist image
    /// </summary>
    [JsonProperty("Image")]
    public string Image { get; set; }
}
