using System.ComponentModel;
using System.Xml.Serialization;

namespace IxmeRen.Lib.Traktor.Models
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlRoot("NML")]
    public class NmlLibrary
    {
        [XmlAttribute("VERSION")]
        public string Version { get; set; } = "19";

        [XmlElement("HEAD")]
        public NmlHead Head { get; set; } = new();

        [XmlElement("COLLECTION")]
        public NmlCollection Collection { get; set; } = new();

        [XmlElement("PLAYLISTS")]
        public NmlPlaylistSection Playlists { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLHEAD")]
    public class NmlHead
    {
        [XmlAttribute("COMPANY")]
        public string Company { get; set; } = "www.native-instruments.com";

        [XmlAttribute("PROGRAM")]
        public string Program { get; set; } = "Traktor";
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLCOLLECTION")]
    public class NmlCollection
    {
        [XmlElement("ENTRY")]
        public NmlCollectionEntry[] Entries { get; set; } = [];

        [XmlAttribute("ENTRIES")]
        public int EntriesCount
        {
            get => Entries.Length;
            set { }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLPLAYLIST")]
    public class NmlPlaylist
    {
        [XmlElement("ENTRY")]
        public NmlPlaylistEntry[] Entries { get; set; } = [];

        [XmlAttribute("ENTRIES")]
        public int EntriesCount
        {
            get => Entries.Length;
            set { }
        }

        [XmlAttribute("TYPE")]
        public string? Type { get; set; }

        [XmlAttribute("UUID")]
        public string Uuid { get; set; } = Guid.NewGuid().ToString("N");
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLPLAYLISTENTRY")]
    public class NmlPlaylistEntry
    {
        [XmlElement("PRIMARYKEY")]
        public NmlPlaylistEntryPrimaryKey PrimaryKey { get; set; }
    }
}
