/*
 * Holds one playlist: its API details and the songs scraped for it.
 */
using IxmeRen.Lib.Topsify.Models.ResponseModels;

namespace IxmeRen.Lib.Topsify.Models;

public class Playlist
{
    public List<Song> Songs { get; set; }

    public PlaylistInfo PlaylistInfo { get; set; }
}
