/*
 * Maps a Playlist XML element for XmlSerializer. Unlike the Category lists, songs here sit inside
 * a songs wrapper element, so the path runs Playlist, then Songs, then its list of Song. A song's
 * description is child element text, while every other song value is an attribute string,
 * including tlen and the ids that link the song to an artist and an album.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxmeRen.Data.Helper.Slacker
{
    /// <summary>
    /// Carries the artist and the album both as ids and as names, so both are at hand without a
    /// further lookup.
    /// </summary>
    [XmlRoot(ElementName = "song")]
    public class Song
    {
        [XmlElement(ElementName = "description")]
        public string Description { get; set; }
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlAttribute(AttributeName = "title")]
        public string Title { get; set; }
        [XmlAttribute(AttributeName = "pid")]
        public string Pid { get; set; }
        [XmlAttribute(AttributeName = "tid")]
        public string Tid { get; set; }
        [XmlAttribute(AttributeName = "artistId")]
        public string ArtistId { get; set; }
        [XmlAttribute(AttributeName = "artistName")]
        public string ArtistName { get; set; }
        [XmlAttribute(AttributeName = "albumId")]
        public string AlbumId { get; set; }
        [XmlAttribute(AttributeName = "albumName")]
        public string AlbumName { get; set; }
        /// <summary>
        /// Length is stored as raw text; code converting it must handle null and non-numeric
        /// values.
        /// </summary>
        [XmlAttribute(AttributeName = "tlen")]
        public string Tlen { get; set; }
        [XmlAttribute(AttributeName = "basicRadio")]
        public string BasicRadio { get; set; }
        [XmlAttribute(AttributeName = "olicensed")]
        public string Olicensed { get; set; }
        [XmlAttribute(AttributeName = "ocache")]
        public string Ocache { get; set; }
        [XmlAttribute(AttributeName = "vzwRbt")]
        public string VzwRbt { get; set; }
        [XmlAttribute(AttributeName = "tone")]
        public string Tone { get; set; }
        [XmlAttribute(AttributeName = "songlink")]
        public string Songlink { get; set; }
        [XmlAttribute(AttributeName = "advisory")]
        public string Advisory { get; set; }
    }

    /// <summary>
    /// Wrapper type that matches the songs element enclosing the song entries.
    /// </summary>
    [XmlRoot(ElementName = "songs")]
    public class Songs
    {
        /// <summary>
        /// Each song element inside songs becomes one entry, in document order.
        /// </summary>
        [XmlElement(ElementName = "song")]
        public List<Song> Song { get; set; }
    }

    [XmlRoot(ElementName = "Playlist")]
    public class Playlist
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        /// <summary>
        /// An element, not an attribute, even though it is declared among attributes; declaration
        /// order has no effect on matching.
        /// </summary>
        [XmlElement(ElementName = "songs")]
        public Songs Songs { get; set; }
        [XmlAttribute(AttributeName = "plen")]
        public string Plen { get; set; }
        [XmlAttribute(AttributeName = "vzwRbt")]
        public string VzwRbt { get; set; }
        [XmlAttribute(AttributeName = "tone")]
        public string Tone { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "image")]
        public string Image { get; set; }
        [XmlAttribute(AttributeName = "lmtime")]
        public string Lmtime { get; set; }
        [XmlAttribute(AttributeName = "lastmodified")]
        public string Lastmodified { get; set; }
        [XmlAttribute(AttributeName = "createtime")]
        public string Createtime { get; set; }
        [XmlAttribute(AttributeName = "created")]
        public string Created { get; set; }
        [XmlAttribute(AttributeName = "laststarted")]
        public string Laststarted { get; set; }
    }
}
