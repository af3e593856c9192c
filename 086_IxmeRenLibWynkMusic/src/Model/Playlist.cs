/*
 * Playlist with its loaded tracks; ToString gives the title, so it shows by name when displayed.
 */
namespace IxmeRen.Lib.WynkMusic.Model;

public class Playlist
{
    public string Id { get; set; } = default!;
    public List<Track> AllTracks { get; set; } = null!;
    public string Title { get; set; } = default!;

    public override string ToString()
    {
        return Title;
    }
}
