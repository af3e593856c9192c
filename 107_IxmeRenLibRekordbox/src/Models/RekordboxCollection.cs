/*
 * Playlists and tracks read from one document.
 */
namespace IxmeRen.Lib.Rekordbox.Models;

public class RekordboxCollection
{
    public List<RekordboxPlaylist> Playlists { get; set; }

    public List<RekordboxTrack> TracksCollection { get; set; }

    public RekordboxCollection(List<RekordboxPlaylist> playlists, List<RekordboxTrack> tracks)
    {
        Playlists = playlists;
        TracksCollection = tracks;
    }

    private RekordboxCollection()
    {
        Playlists = new List<RekordboxPlaylist>();
        TracksCollection = new List<RekordboxTrack>();
    }

    /// <summary>
    /// A single shared instance with mutable lists; anything added to them is seen by every later
    /// caller that receives it.
    /// </summary>
    public static readonly RekordboxCollection EmptyCollection = new RekordboxCollection();
}
