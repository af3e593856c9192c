/*
 * Playlist result returned by the parser, holding list metadata and its tracks, which start empty.
 */
namespace IxmeRen.Lib.Bilibili;

public class BilibiliPlaylist
{
    public string? Id { get; set; }
    public string? Title { get; set; }
    public string? Artist { get; set; }
    public string? Description { get; set; }
    public string? ImageLink { get; set; }
    public List<BilibiliSong> AllTracks { get; set; } = [];
}
