using System.Collections.Generic;
using IxmeRen.Helper.ITunes;

namespace IxmeRen.Lib.Xml.Models;

/// <summary>
/// A playlist read from an XML playlist file (Jellyfin, Sonos): its id, its name and its tracks.
/// </summary>
public class XmlPlaylist
{
    public string Id { get; set; }

    public string Name { get; set; }

    public List<Track> Items { get; set; } = new();
}
