namespace IxmeRen.Lib.Rekordbox.Models;

/// <summary>
/// TrackIds hold the Key values of the playlist's TRACK entries, each a track's Id or Path.
/// </summary>
public class RekordboxPlaylist : RekordboxItem
{
    public List<string> TrackIds { get; set; }

    public RekordboxPlaylist(string id, string title, List<string> trackIds) : base(id, title)
    {
        TrackIds = trackIds;
    }

    /// <summary>
    /// Starts with an empty, writable track list.
    /// </summary>
    public RekordboxPlaylist(string id, string title) : this(id, title, new List<string>())
    {
    }
}
