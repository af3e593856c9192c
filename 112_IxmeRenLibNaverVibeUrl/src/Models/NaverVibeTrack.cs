using System.Collections.Generic;

namespace IxmeRen.Lib.NaverVibe.Models
{
    /// <summary>
    /// A track of a VIBE chart, as the service's JSON names its fields.
    /// </summary>
    public class NaverVibeTrack
    {
        public long TrackId { get; set; }
        public string TrackTitle { get; set; } = null!;
        public List<NaverVibeArtist> Artists { get; set; } = new();
        public NaverVibeAlbum? Album { get; set; }
        /// <summary>
        /// "mm:ss".
        /// </summary>
        public string? PlayTime { get; set; }
    }

    public class NaverVibeArtist
    {
        public long ArtistId { get; set; }
        public string ArtistName { get; set; } = null!;
    }

    public class NaverVibeAlbum
    {
        public long AlbumId { get; set; }
        public string AlbumTitle { get; set; } = null!;
        public string? ImageUrl { get; set; }
    }
}
