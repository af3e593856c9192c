/*
 * This is the result of ParsePlaylist: the source path, the file-name title and the parsed tracks.
 */
namespace IxmeRen.Lib.Ableton.Models;

public class AbletonPlaylist
{
    public string? Title { get; set; }
    public string? Path { get; set; }
    public List<AbletonTrack>? Tracks { get; set; }
}
