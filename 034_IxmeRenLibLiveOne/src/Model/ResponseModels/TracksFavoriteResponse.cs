using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxmeRen.Lib.LiveOne.Model.ResponseModels;

/// <summary>
/// The user's favourite songs, as "/wsv1/favorites/{account}" gives them.
/// </summary>
[XmlRoot(ElementName = "favorites")]
public class TracksFavoriteResponse
{
    [XmlElement(ElementName = "song")]
    public List<SongResponse> Tracks { get; set; } = new();
}
