using System.Xml.Serialization;

namespace IxmeRen.Lib.Jellyfin.Models;

/// <summary>
/// This class defines the XML playlist data structure used by Jellyfin
/// </summary>
[XmlRoot(ElementName = "PlaylistItem")]
public class JellyfinXmlTrack
{
    /// <summary>
    /// The only track field read; a null Path gives a null name.
    /// </summary>
    [XmlElement(ElementName = "Path")]
    public string? Path { get; set; }
}
