/*
 * Speaker model filled by XmlSerializer from a device description. Url is excluded from
 * serialization and is set separately. Identity rests only on the UDN: Equals, ==, != and
 * GetHashCode all compare UniqueDeviceName. So two instances with the same UDN but different room
 * names or URLs count as equal, and a HashSet keeps only one of them.
 */
using System;
using System.Xml.Serialization;

namespace IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response
{
    public class SonosSpeaker : IEquatable<SonosSpeaker>
    {
        [XmlIgnore]
        public string Url { get; set; }

        [XmlElement("modelName")]
        public string ModelName { get; set; }

        [XmlElement("roomName")]
        public string RoomName { get; set; }

        [XmlElement("UDN")]
        public string UniqueDeviceName { get; init; }

        public override string ToString()
        {
            return $"{ModelName} - {RoomName}";
        }

        public bool Equals(SonosSpeaker other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return UniqueDeviceName == other.UniqueDeviceName;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is SonosSpeaker obj2 && Equals(obj2);
        }

        public override int GetHashCode()
        {
            return UniqueDeviceName.GetHashCode();
        }
        public static bool operator ==(SonosSpeaker left, SonosSpeaker right)
        {
            // The static object.Equals handles null on either side before it calls the overridden
            // Equals, so comparing two null speakers gives true.
            return Equals(left, right);
        }
        public static bool operator !=(SonosSpeaker left, SonosSpeaker right)
        {
            return !Equals(left, right);
        }
    }
}
