/*
 * An album with its release year and the names of its artists.
 */
namespace IxmeRen.Lib.Emby.Core.Models;

public class Album: ItemWithTracks
{
    public int? ProductionYear { get; set; }
    public List<string> Artists { get; set; } = new();
}
