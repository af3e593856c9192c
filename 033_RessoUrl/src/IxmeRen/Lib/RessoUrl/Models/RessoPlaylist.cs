/*
 * A playlist has the inherited title and image plus its parsed tracks, in the order the page lists
 * them.
 */
using IxmeRen.Lib.RessoUrl.Models.Base;

namespace IxmeRen.Lib.RessoUrl.Models;

public class RessoPlaylist : RessoItem
{
    public List<RessoTrack> Tracks { get; set; }
}
