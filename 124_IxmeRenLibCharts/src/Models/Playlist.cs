/*
 * Chart-level data for one loaded chart; ChartsClient sets only Title and AllTracks and copies
 * Title into each track's Album.
 */
using System;
using System.Collections.Generic;

namespace IxmeRen.Lib.Charts.Models
{
    public class Playlist
    {
        public string Title { get; set; }
        public string Artist { get; set; }
        public string Description { get; set; }
        public string ImageLink { get; set; }
        public DateTime ReleaseDate { get; set; }
        public IEnumerable<Track>  AllTracks { get; set; }
    }
}
