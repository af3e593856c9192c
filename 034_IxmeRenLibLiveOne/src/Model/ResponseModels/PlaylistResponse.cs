/*
 * Maps a playlist's XML with XmlSerializer. The Playlist root carries its id and name as
 * attributes, a songs element wraps one song element per song, and every song field is an
 * attribute read as text. Tracks starts as an empty list, so a songs element without song children
 * gives no songs, while a playlist without a songs element leaves Songs null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxmeRen.Lib.LiveOne.Model.ResponseModels;

/// <summary>
/// A playlist with its songs, as "/wsv1/playlists/{account}/{id}" gives it.
/// </summary>
[XmlRoot(ElementName = "Playlist")]
public class PlaylistResponse
{
    [XmlAttribute(AttributeName = "playlistid")]
    public string Playlistid { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlElement(ElementName = "songs")]
    public SongsResponse Songs { get; set; }
}

public class SongsResponse
{
    [XmlElement(ElementName = "song")]
    public List<SongResponse> Tracks { get; set; } = new();
}

public class SongResponse
{
    [XmlAttribute(AttributeName = "id")]
    public string Id { get; set; }

    [XmlAttribute(AttributeName = "tid")]
    public string Tid { get; set; }

    [XmlAttribute(AttributeName = "title")]
    public string Title { get; set; }

    [XmlAttribute(AttributeName = "artistName")]
    public string ArtistName { get; set; }

    [XmlAttribute(AttributeName = "albumName")]
    public string AlbumName { get; set; }

    /// <summary>
    /// Length in seconds, as text.
    /// </summary>
    [XmlAttribute(AttributeName = "tlen")]
    public string Tlen { get; set; }
}
