/*
 * Maps an album XML element and its albumCoverArt child to objects for XmlSerializer. Every
 * attribute is read as a string, so callers must parse values such as releaseYear or trackCount
 * themselves.
 */
using System.Xml.Serialization;

namespace IxmeRen.Data.Helper.Slacker
{
    /// <summary>
    /// The cover art location is split into host and path attributes, and nothing here joins them
    /// into one address.
    /// </summary>
    [XmlRoot(ElementName = "albumCoverArt")]
    public class AlbumCoverArt
    {
        [XmlAttribute(AttributeName = "host")]
        public string Host { get; set; }
        [XmlAttribute(AttributeName = "path")]
        public string Path { get; set; }
    }

    [XmlRoot(ElementName = "album")]
    public class Album
    {
        /// <summary>
        /// A child element rather than an attribute, so it stays null when the album element has no
        /// albumCoverArt child.
        /// </summary>
        [XmlElement(ElementName = "albumCoverArt")]
        public AlbumCoverArt AlbumCoverArt { get; set; }
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "artistId")]
        public string ArtistId { get; set; }
        [XmlAttribute(AttributeName = "artistName")]
        public string ArtistName { get; set; }
        [XmlAttribute(AttributeName = "link")]
        public string Link { get; set; }
        [XmlAttribute(AttributeName = "releaseYear")]
        public string ReleaseYear { get; set; }
        [XmlAttribute(AttributeName = "albumType")]
        public string AlbumType { get; set; }
        [XmlAttribute(AttributeName = "copyright")]
        public string Copyright { get; set; }
        [XmlAttribute(AttributeName = "maxDiscNumber")]
        public string MaxDiscNumber { get; set; }
        /// <summary>
        /// Kept as text: a missing attribute gives null and an empty one gives an empty string,
        /// never zero.
        /// </summary>
        [XmlAttribute(AttributeName = "trackCount")]
        public string TrackCount { get; set; }
        [XmlAttribute(AttributeName = "streamCount")]
        public string StreamCount { get; set; }
        [XmlAttribute(AttributeName = "olicensed")]
        public string Olicensed { get; set; }
        [XmlAttribute(AttributeName = "basicRadio")]
        public string BasicRadio { get; set; }
        [XmlAttribute(AttributeName = "laststarted")]
        public string Laststarted { get; set; }
    }
}
