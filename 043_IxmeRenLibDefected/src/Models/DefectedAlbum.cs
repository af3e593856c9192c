/*
 * An item plus its track list, filled from its album page.
 */
using IxmeRen.Lib.Defected.Models.Base;

namespace IxmeRen.Lib.Defected.Models;

public class DefectedAlbum : DefectedItem
{
    public List<DefectedTrack> Tracks { get; set; }
}
