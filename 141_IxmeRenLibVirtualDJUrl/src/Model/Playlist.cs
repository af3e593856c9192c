/*
 * Holds one playlist read from a page, with its text fields and its tracks in page order.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.VirtualDJUrl.Model
{
    public class Playlist
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Id { get; set; }
        public string ImageLink { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so tracks can be added at once.
        /// </summary>
        public List<Track> AllTracks { get; set; } = new List<Track>();
    }
}
