using System.Xml.Serialization;

namespace IxmeRen.Lib.LiveOne.Model.ResponseModels;

/// <summary>
/// The station that "/wsv1/stationbuilder" builds for an album or artist; its sid is what the
/// library ordering names.
/// </summary>
[XmlRoot(ElementName = "Station")]
public class DataForCreateAlbum
{
    [XmlAttribute(AttributeName = "sid")]
    public string Sid { get; set; }
}
