using IxmeRen.Lib.Xml.Models;

namespace IxmeRen.Helper.ITunes
{
    /// <summary>
    /// A playlist of an iTunes library file: its persistent id, its name and its tracks, as the other XML playlist
    /// files give them.
    /// </summary>
    public class ITunesPlayList : XmlPlaylist
    {
    }
}
