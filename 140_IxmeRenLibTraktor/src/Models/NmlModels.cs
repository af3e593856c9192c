/*
 * XmlSerializer shapes for the playlist and set sections of an NML file. A playlist node holds a
 * playlist or a SUBNODES element whose NODE children are nodes again, forming the folder tree the
 * library creator roots at $ROOT. The XML names here, not the property names, fix the output.
 */
using System.ComponentModel;
using System.Xml.Serialization;
namespace IxmeRen.Lib.Traktor.Models
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLPLAYLISTS")]
    public class NmlPlaylistSection
    {
        [XmlElement("NODE")]
        public NmlPlaylistsNode? Node { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLPLAYLISTSNODE")]
    public class NmlPlaylistsNode
    {
        [XmlElement("PLAYLIST")]
        public NmlPlaylist Playlist { get; set; }
        [XmlElement(ElementName = "SUBNODES")]
        public NmlPlaylistsNodeSubNodes? SubNodes { get; set; }
        /// <summary>
        /// When null, XmlSerializer leaves this attribute out of the output.
        /// </summary>
        [XmlAttribute(AttributeName = "TYPE")]
        public string? Type { get; set; }
        [XmlAttribute(AttributeName = "NAME")]
        public string? Name { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLPLAYLISTSNODESUBNODES")]
    public class NmlPlaylistsNodeSubNodes
    {
        /// <summary>
        /// An array marked with XmlElement is written as repeated NODE elements with no wrapper
        /// element.
        /// </summary>
        [XmlElement(ElementName = "NODE")]
        public NmlPlaylistsNode[] Nodes { get; set; }
        /// <summary>
        /// Kept as a string, so the creator converts its count with ToString before assigning it.
        /// </summary>
        [XmlAttribute(AttributeName = "COUNT")]
        public string? Count { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLSETS")]
    public class NmlSetSection
    {
        [XmlElement(ElementName = "SET")]
        public NmlSet[] Sets { get; set; }
        [XmlAttribute(AttributeName = "ENTRIES")]
        public string? Entries { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLSETSSET")]
    public class NmlSet
    {
        [XmlElement(ElementName = "LOCATION")]
        public NmlEntryLocation Location { get; set; }
        [XmlElement(ElementName = "ALBUM")]
        public NmlEntryAlbum? Album { get; set; }
        [XmlAttribute(AttributeName = "TITLE")]
        public string? Title { get; set; }
        [XmlAttribute(AttributeName = "ARTIST")]
        public string? Artist { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class NmlPlaylistEntryPrimaryKey
    {
        [XmlAttribute("TYPE")]
        public string? Type { get; set; }

        [XmlAttribute("KEY")]
        public string? Key { get; set; }
    }

}
