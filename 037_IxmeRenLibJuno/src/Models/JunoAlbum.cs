/*
 * An album: the shared item fields plus its list of tracks.
 */
using IxmeRen.Lib.Juno.Models.Base;

namespace IxmeRen.Lib.Juno.Models;

public class JunoAlbum : JunoItem
{
    public List<JunoTrack> Tracks { get; set; }
}
