/*
 * Wraps the playlist array that GetPlaylists builds, in response order.
 */
namespace IxmeRen.Lib.Zvooq;

public class Playlist
{
    public PlaylistInfo[] Playlists { get; set; }
}
