/*
 * Data holder for one scraped playlist; AllTracks starts as an empty list rather than null.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.Jpc.Model
{
    public class Playlist
    {
        public string Text { get; set; }
        public List<Track> AllTracks { get; set; } = new List<Track>();
        public string Name { get; set; }
        public string ImageLink { get; set; }
    }
}
