/*
 * Maps rows of the Playlists table. An IsAutoPlaylist value of 1 makes GetPlaylistTracks build the
 * tracks from QueryDataJSON instead of PlaylistSongs. The defaults give a playlist created by name
 * empty query strings, -1 markers and a fresh GUID.
 */
using IxmeRen.Lib.MediaMonkey.Entities.Base;
using SQLite;

namespace IxmeRen.Lib.MediaMonkey.Entities;

[Table("Playlists")]
public class MediaMonkeyPlaylist : Identity
{
    [Column("IDPlaylist")]
    public string IdPlaylist { get; set; }
    public string PlaylistName { get; set; }
    public int ParentPlaylist { get; set; }

    public int IsAutoPlaylist { get; set; }
    public string QueryData { get; set; } = "";
    public string QueryDataJSON { get; set; } = "";
    public int ImageCollageInfo { get; set; } = -1;
    
    [Column("IDFilter")]
    public int IdFilter { get; set; } = -1;
    
    [Column("GUID")]
    public Guid Guid { get; set; } = Guid.NewGuid();
}
