/*
 * Playlist entry from a Browse result with only the shared id, title, cover and speaker fields.
 */
using IxmeRen.Lib.Sonos.Models.Media.Base;

namespace IxmeRen.Lib.Sonos.Models.Media
{
    public class SonosPlaylist : SonosMediaItemBase
    {
    }
}
