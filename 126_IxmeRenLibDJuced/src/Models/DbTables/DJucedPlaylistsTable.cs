/*
 * Maps playlists2 rows, each pairing a playlist Name with one Data value.
 */
using SQLite;

namespace IxmeRen.Lib.DJuced.Models.DbTables
{
    [Table("playlists2")]
    public class DJucedPlaylistsTable
    {
        public string Name { get; set; }
        public string Data { get; set; }
    }
}
