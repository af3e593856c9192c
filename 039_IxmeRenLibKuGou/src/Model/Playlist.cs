/*
 * Holds a scraped playlist's name and tracks; the track list starts empty.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.KuGou.Model {
    public class Playlist {
        public string Name { get; set; }
        public List<Track> AllTracks { get; set; } = new List<Track>();
    }
}
