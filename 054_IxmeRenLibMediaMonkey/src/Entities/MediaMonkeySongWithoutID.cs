/*
 * Maps four Songs columns, so CreateSong inserts rows with only these set.
 */
using IxmeRen.Lib.MediaMonkey.Entities.Base;
using SQLite;

namespace IxmeRen.Lib.MediaMonkey.Entities;

[Table("Songs")]
public class MediaMonkeySongWithoutID : Identity
{
    public string SongTitle { get; set; }
    public string SongPath { get; set; }
    public string Album { get; set; }
    public string Artist { get; set; }
}
