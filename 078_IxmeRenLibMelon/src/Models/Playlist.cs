/*
 * Scraped playlist title plus its tracks, starting with an empty track list.
 */
namespace IxmeRen.Lib.Melon.Models;

public class Playlist
{
    public string Title { get; set; }
    public List<Track> Tracks { get; set; }

    public Playlist()
    {
        Tracks = new List<Track>();
    }
}
