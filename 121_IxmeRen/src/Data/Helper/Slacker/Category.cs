/*
 * Maps a myTree document for XmlSerializer: the root holds repeated Category elements, and each
 * Category holds repeated Station and album elements plus one Playlist. Because XmlElement sits on
 * the list properties, items appear as direct siblings with no wrapper element. Element names are
 * matched case-sensitively, so Station, Category and Playlist are capitalised while album is not.
 * Album and Playlist use the types from the same namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxmeRen.Data.Helper.Slacker
{
    /// <summary>
    /// XmlRoot only takes effect when a Station is the document root; inside Category, the
    /// XmlElement name on the list decides what matches.
    /// </summary>
    [XmlRoot(ElementName = "Station")]
    public class Station
    {
        /// <summary>
        /// The only child element of a station; every other station value is an attribute.
        /// </summary>
        [XmlElement(ElementName = "stationimage")]
        public string Stationimage { get; set; }
        [XmlAttribute(AttributeName = "sid")]
        public string Sid { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "custom")]
        public string Custom { get; set; }
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
        [XmlAttribute(AttributeName = "cancache")]
        public string Cancache { get; set; }
        [XmlAttribute(AttributeName = "lmtime")]
        public string Lmtime { get; set; }
        [XmlAttribute(AttributeName = "laststarted")]
        public string Laststarted { get; set; }
        [XmlAttribute(AttributeName = "sequence")]
        public string Sequence { get; set; }
        [XmlAttribute(AttributeName = "tone")]
        public string Tone { get; set; }
        [XmlAttribute(AttributeName = "minplaytier")]
        public string Minplaytier { get; set; }
        [XmlAttribute(AttributeName = "vzwRbt")]
        public string VzwRbt { get; set; }
        [XmlAttribute(AttributeName = "categorysequence")]
        public string Categorysequence { get; set; }
        [XmlAttribute(AttributeName = "categoryname")]
        public string Categoryname { get; set; }
        [XmlAttribute(AttributeName = "sig")]
        public string Sig { get; set; }
        [XmlAttribute(AttributeName = "createtime")]
        public string Createtime { get; set; }
        [XmlAttribute(AttributeName = "lastmodified")]
        public string Lastmodified { get; set; }
        [XmlAttribute(AttributeName = "created")]
        public string Created { get; set; }
        [XmlAttribute(AttributeName = "basicRadio")]
        public string BasicRadio { get; set; }
        [XmlAttribute(AttributeName = "olicensed")]
        public string Olicensed { get; set; }
        [XmlAttribute(AttributeName = "sync")]
        public string Sync { get; set; }
        [XmlAttribute(AttributeName = "lastplaytime")]
        public string Lastplaytime { get; set; }
        [XmlAttribute(AttributeName = "finetune")]
        public string Finetune { get; set; }
        [XmlAttribute(AttributeName = "displayInCustomStationList")]
        public string DisplayInCustomStationList { get; set; }
        /// <summary>
        /// Separate from sid; the two attributes are kept as independent strings.
        /// </summary>
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlAttribute(AttributeName = "songs")]
        public string Songs { get; set; }
        [XmlAttribute(AttributeName = "image")]
        public string Image { get; set; }
        [XmlAttribute(AttributeName = "myorder")]
        public string Myorder { get; set; }
        [XmlAttribute(AttributeName = "bookmarked")]
        public string Bookmarked { get; set; }
        [XmlAttribute(AttributeName = "artistname")]
        public string Artistname { get; set; }
        [XmlAttribute(AttributeName = "artistid")]
        public string Artistid { get; set; }
    }

    [XmlRoot(ElementName = "Category")]
    public class Category
    {
        /// <summary>
        /// Each Station element directly inside Category adds one entry, in document order.
        /// </summary>
        [XmlElement(ElementName = "Station")]
        public List<Station> Station { get; set; }
        [XmlElement(ElementName = "album")]
        public List<Album> Album { get; set; }
        /// <summary>
        /// Deserialized with the Playlist type, whose own song list is nested inside a songs
        /// wrapper.
        /// </summary>
        [XmlElement(ElementName = "Playlist")]
        public Playlist Playlist { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "sid")]
        public string Sid { get; set; }
        /// <summary>
        /// Read as text and not checked against how many Station or album entries are actually
        /// present.
        /// </summary>
        [XmlAttribute(AttributeName = "count")]
        public string Count { get; set; }
    }

    [XmlRoot(ElementName = "myTree")]
    public class MyTree
    {
        [XmlElement(ElementName = "Category")]
        public List<Category> Category { get; set; }
        /// <summary>
        /// An attribute of the root, so it is the only value on MyTree besides the category list.
        /// </summary>
        [XmlAttribute(AttributeName = "territory")]
        public string Territory { get; set; }
    }
}
