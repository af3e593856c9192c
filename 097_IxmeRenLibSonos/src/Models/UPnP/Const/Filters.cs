/*
 * Browse filter property names, formed by joining the dc: or upnp: namespace prefix to a field
 * name, plus the bare res element.
 */
namespace IxmeRen.Lib.Sonos.Models.UPnP.Const
{
    public static class Filters
    {
        public static readonly string Title = DcFilter + "title";
        public static readonly string Creator = DcFilter + "creator";
        public static readonly string Artist = UPnPFilter + "artist";
        public static readonly string Album = UPnPFilter + "album";
        public const string Res = "res";

        /// <summary>
        /// These prefixes are const, so their values are fixed at compile time. The readonly fields
        /// above can therefore use them even though they are declared later.
        /// </summary>
        private const string DcFilter = "dc:";
        private const string UPnPFilter = "upnp:";
    }
}
