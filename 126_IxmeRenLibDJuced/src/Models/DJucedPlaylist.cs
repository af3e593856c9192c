/*
 * One parsed playlist: its name, the source database path, and its matched track rows.
 */
using System.Collections.Generic;
using IxmeRen.Lib.DJuced.Models.DbTables;

namespace IxmeRen.Lib.DJuced.Models
{
    public class DJucedPlaylist : DJucedItem
    {
        public string Path { get; set; }
        public List<DJucedTracksTable> Tracks { get; set; }   
    }
}
