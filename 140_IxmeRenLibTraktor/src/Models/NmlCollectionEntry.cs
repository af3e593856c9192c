using System.ComponentModel;
using System.Xml.Serialization;

namespace IxmeRen.Lib.Traktor.Models
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLCOLLECTIONENTRY")]
    public class NmlCollectionEntry
    {
        [XmlElement("LOCATION")]
        public NmlEntryLocation Location { get; set; }

        [XmlElement("ALBUM")]
        public NmlEntryAlbum? Album { get; set; }

        [XmlElement("INFO")]
        public NmlCollectionEntryInfo? Info { get; set; }

        [XmlElement("CUE_V2")]
        public List<NmlEntryHotCue> HotCues { get; set; } = new();

        [XmlAttribute("TITLE")]
        public string? Title { get; set; }

        [XmlAttribute("ARTIST")]
        public string? Artist { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLENTRYLOCATION")]
    public class NmlEntryLocation
    {
        [XmlAttribute("DIR")]
        public string? Dir { get; set; }

        [XmlAttribute("FILE")]
        public string? File { get; set; }

        [XmlAttribute("VOLUME")]
        public string? Volume { get; set; }

        /// <summary>The whole path of the entry's file: volume, directory and file name.</summary>
        public string GetFormattedLocation() => $"{Volume}{Dir}{File}";

        public override string ToString() => GetFormattedLocation();
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLENTRYALBUM")]
    public class NmlEntryAlbum
    {
        [XmlAttribute("TITLE")]
        public string? Title { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLCOLLECTIONENTRYINFO")]
    public class NmlCollectionEntryInfo
    {
        /// <summary>Track length in seconds.</summary>
        [XmlAttribute("PLAYTIME")]
        public ushort Playtime { get; set; }
    }

    [Serializable]
    [DesignerCategory("code")]
    [XmlType("NMLENTRYHOTCUE")]
    public class NmlEntryHotCue
    {
        [XmlAttribute("NAME")]
        public string Name { get; set; } = Constants.HotCueDefaultValues.DefaultNameValue;

        [XmlAttribute("DISPL_ORDER")]
        public string DisplOrder { get; set; } = Constants.HotCueDefaultValues.DefaultDisplOrderValue;

        [XmlAttribute("TYPE")]
        public string Type { get; set; } = Constants.HotCueDefaultValues.DefaultTypeValue;

        /// <summary>Position in milliseconds.</summary>
        [XmlAttribute("START")]
        public string? Start { get; set; }

        [XmlAttribute("LEN")]
        public string Len { get; set; } = Constants.HotCueDefaultValues.DefaultLenValue;

        [XmlAttribute("REPEATS")]
        public string Repeats { get; set; } = Constants.HotCueDefaultValues.DefaultRepeatsValue;

        [XmlAttribute("HOTCUE")]
        public string? HotCue { get; set; }
    }
}
