/*
 * Album shape returned to callers. GetAlbumById and GetAlbums fill Tracks, and SearchAlbums leaves
 * it null.
 */
namespace IxmeRen.Lib.Joox.Models
{
    public class JooxAlbum
    {
        public string? Id { get; set; }
        
        public string? Name { get; set; }
        
        public string? Image { get; set; }
        
        public string? Artist { get; set; }

        public List<JooxTrack>? Tracks { get; set; }
    }
}
