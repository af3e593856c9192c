/*
 * Album entry from a Browse result that adds creator text to the shared media fields.
 */
using IxmeRen.Lib.Sonos.Models.Media.Base;

namespace IxmeRen.Lib.Sonos.Models.Media
{
    public class SonosAlbum : SonosMediaItemBase
    {
        public string Creator { get; set; }
    }
}
