/*
 * Maps the PlaylistSongs link table, pairing a playlist ID with a song ID.
 */
using SQLite;

namespace IxmeRen.Lib.MediaMonkey.Entities;

[Table("PlaylistSongs")]
public class MediaMonkeyPlaylistsSong
{
    [Column("IDPlaylist")]
    public string IdPlaylist { get; set; }
    
    [Column("IDSong")]
    public string IdSong { get; set; }
}
