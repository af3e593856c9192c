/*
 * Id and Title shared by tracks and playlists; an empty track Id makes the code fall back to the
 * track's Path.
 */
namespace IxmeRen.Lib.Rekordbox.Models;

public abstract class RekordboxItem
{
    public string Id { get; set; }
    public string Title { get; set; }

    protected RekordboxItem(string id, string title)
    {
        Id = id;
        Title = title;
    }
}
