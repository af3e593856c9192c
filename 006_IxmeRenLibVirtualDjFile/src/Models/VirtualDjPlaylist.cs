/*
 * A titled list of tracks; the constructor without an id reuses the path as the id, so playlists
 * from the same file share it.
 */
namespace IxmeRen.Lib.VirtualDjFile.Models;

public class VirtualDjPlaylist : VirtualDjEntityBase
{
    public List<VirtualDjTrack> Tracks { get; set; }
    
    public VirtualDjPlaylist(
        string id,
        string title,
        string path,
        List<VirtualDjTrack> tracks)
        : base(id, title, path)
    {
        Tracks = tracks;
    }
    
    public VirtualDjPlaylist(
        string title,
        string path,
        List<VirtualDjTrack> tracks
        ) : this(path, title, path, tracks) {}
}
