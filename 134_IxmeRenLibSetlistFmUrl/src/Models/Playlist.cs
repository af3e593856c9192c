/*
 * Holds a page's title and the list of tracks parsed from it.
 */
namespace IxmeRen.Lib.SetlistFmUrl.Models;

public class Playlist : EntityBase
{
    public List<Track>? Tracks { get; set; }
}
