using System.Xml.Serialization;

namespace IxmeRen.Lib.Jellyfin.Models;

/// <summary>
/// This class defines the XML playlist data structure used by Jellyfin
/// </summary>
[XmlRoot(ElementName = "Item")]
public class JellyfinXmlPlaylist
{
    /// <summary>
    /// Kept as raw text and used only as input to the playlist Id hash.
    /// </summary>
    [XmlElement(ElementName = "Added")]
    public string? Added { get; set; }

    [XmlElement(ElementName = "LocalTitle")]
    public string? LocalTitle { get; set; }

    /// <summary>
    /// Null when the element is absent, which the parser does not tolerate.
    /// </summary>
    [XmlElement(ElementName = "PlaylistItems")]
    public JellyfinXmlPlaylistTracks? PlaylistItems { get; set; }
}
