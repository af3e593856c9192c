using System.Collections.Generic;

namespace IxmeRen.Lib.Serato.Model;

/// <summary>
/// A Serato playlist page: its heading, subtitle, image, address and tracks.
/// </summary>
public class Playlist
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string ImageLink { get; set; }
    public string Url { get; set; }
    public List<Item> Tracks { get; set; } = new();
}
