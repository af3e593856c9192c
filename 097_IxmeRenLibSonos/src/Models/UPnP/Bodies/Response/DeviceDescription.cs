/*
 * XmlSerializer mapping of a UPnP device description. The device element under its root is
 * deserialized into a SonosSpeaker.
 */
using System.Xml.Serialization;

namespace IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response
{
    [XmlRoot(ElementName = "root", Namespace = "urn:schemas-upnp-org:device-1-0")]
    public class DeviceDescription
    {
        [XmlElement(ElementName = "device", Namespace = "urn:schemas-upnp-org:device-1-0")]
        public SonosSpeaker Speaker { get; set; }
    }
}
