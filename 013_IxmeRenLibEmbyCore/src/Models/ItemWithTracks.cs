/*
 * An item that owns a list of tracks, which starts out empty.
 */
namespace IxmeRen.Lib.Emby.Core.Models;

public class ItemWithTracks : Item
{
    public List<Track> Tracks { get; set; } = new();
}
