using System.Collections.Generic;

namespace IxmeRen.Lib.Spinitron.Model
{
    /// <summary>
    /// Represents a Spinitron playlist, which contains a list of tracks.
    /// </summary>
    public class Playlist
    {
        public string Title { get; set; }
        public string ImageLink { get; set; }
        /// <summary>
        /// Filled in by GetPlaylistAsync after the title and image are read; a page with no
        /// matching song rows leaves it empty, never null.
        /// </summary>
        public List<Track> AllTracks { get; set; } = new List<Track>();
    }
}
