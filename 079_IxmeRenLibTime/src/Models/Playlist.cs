/*
 * Holds a scraped page's title, image source and song list, with nullable annotations off so these
 * properties may be null.
 */
#nullable disable
using IxmeRen.Lib.Time.Models;
using System.Collections.Generic;

namespace IxmeRen.Lib.Time.Models
{
    public class Playlist 
    {
        public string PlaylistName { get; set; }
        public string PlaylistImage { get; set; }
        public List<Song> Songs { get; set; }
    }
}
