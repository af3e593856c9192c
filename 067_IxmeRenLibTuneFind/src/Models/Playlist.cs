/*
 * Result of a playlist lookup: text fields such as title and image link, and AllTracks, a song
 * list that starts empty.
 */
using IxmeRen.Lib.TuneFind.Models.ResponseModels;

namespace IxmeRen.Lib.TuneFind.Models;

public class Playlist
{
    public string? Id { get; set; }
    public string? Description { get; set; }
    public string? ImageLink { get; set; }
    public string? Title { get; set; }
    public string? Artist { get; set; }
    public string? Album { get; set; }

    public List<Song> AllTracks { get; set; } = new();
}
