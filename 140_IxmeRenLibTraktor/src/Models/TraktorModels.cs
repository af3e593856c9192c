/*
 * Plain data objects filled before a library is built; Duration is minutes and seconds such as
 * "3:45", and Path must exist on disk for a track to be exported.
 */
using System.Xml.Serialization;

namespace IxmeRen.Lib.Traktor.Models
{
    public class Track
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Album { get; set; }
        public string Artist { get; set; }
        public string Duration { get; set; }
        public List<NmlEntryHotCue> HotCues { get; set; } = new();
        public string Path { get; set; }
    }

    public class Playlist
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Path { get; set; }
        public List<Track> Tracks { get; set; }
    }
}
