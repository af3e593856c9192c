/*
 * A track has the inherited title and image plus its artist names and one album name.
 */
using IxmeRen.Lib.RessoUrl.Models.Base;

namespace IxmeRen.Lib.RessoUrl.Models;

public class RessoTrack : RessoItem
{
    public List<string> Artists { get; set; }
    public string Album { get; set; }
}
