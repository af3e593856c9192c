/*
 * Playlist shape returned to callers, with an optional list of its tracks.
 */
namespace IxmeRen.Lib.Joox.Models
{
    public class JooxPlaylist
    {
        public string? Id { get; set; }

        public string? Title { get; set; }
        
        public string? Image { get; set; }

        public List<JooxTrack>? Tracks { get; set; }
    }
}
