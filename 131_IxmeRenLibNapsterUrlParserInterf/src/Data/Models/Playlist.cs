using System.Collections.Generic;

namespace IxmeRen.Lib.Napster.Data.Models
{
    /// <summary>
    /// A shared Napster playlist with its tracks.
    /// </summary>
    public class Playlist
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<Track> Tracks { get; set; } = new List<Track>();
    }
}
