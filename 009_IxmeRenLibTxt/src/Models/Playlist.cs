/*
 * A playlist built from one text file, whose path serves as its Id.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.Txt.Models
{
    public class Playlist
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public List<Track> Tracks { get; set; }
    }
}
