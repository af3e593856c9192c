/*
 * Holds one album's scraped details: artist, name, cover image link and its tracks.
 */
namespace IxmeRen.Lib.Target.Model
{
    public class Album
    {
        public string? Text { get; set; }
        public string? Name { get; set; }
        public string? Artist { get; set; }
        public string? ImageLink { get; set; }
        public List<Track> AllTracks { get; set; } = new();
      
    }
}
