using System.Xml.Serialization;

namespace IxmeRen.Lib.Jellyfin.Models;

/// <summary>
/// This class defines the XML playlist data structure used by Jellyfin
/// </summary>
[XmlRoot(ElementName = "PlaylistItems")]
public class JellyfinXmlPlaylistTracks
{
    /// <summary>
    /// Repeated PlaylistItem children map to this array directly, without a wrapping element.
    /// </summary>
    [XmlElement(ElementName = "PlaylistItem")]
    public JellyfinXmlTrack[]? PlaylistItems { get; set; }
}
