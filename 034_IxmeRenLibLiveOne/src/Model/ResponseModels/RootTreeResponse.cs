/*
 * Maps the library tree's XML with XmlSerializer. Each Category element becomes a CategoryResponse
 * with its sid, name and count attributes and its Station children, and each station keeps its
 * attributes as text, Bookmarked included. Count is read as an int, so a count attribute that is
 * not a whole number makes deserializing fail.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxmeRen.Lib.LiveOne.Model.ResponseModels;

/// <summary>
/// The user's library tree: categories such as "customplaylists", "bookmarkedalbums",
/// "bookmarkedartists" and "bookmarkedstations", each holding stations.
/// </summary>
[XmlRoot(ElementName = "myTree")]
public class RootTreeResponse
{
    [XmlElement(ElementName = "Category")]
    public List<CategoryResponse> Category { get; set; }
}

public class CategoryResponse
{
    [XmlAttribute(AttributeName = "sid")]
    public string Sid { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "count")]
    public int Count { get; set; }

    [XmlElement(ElementName = "Station")]
    public List<StationResponse> Station { get; set; }
}

public class StationResponse
{
    [XmlAttribute(AttributeName = "id")]
    public string Id { get; set; }

    [XmlAttribute(AttributeName = "sid")]
    public string Sid { get; set; }

    [XmlAttribute(AttributeName = "name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "type")]
    public string Type { get; set; }

    [XmlAttribute(AttributeName = "bookmarked")]
    public string Bookmarked { get; set; }

    [XmlAttribute(AttributeName = "artistname")]
    public string Artistname { get; set; }
}
