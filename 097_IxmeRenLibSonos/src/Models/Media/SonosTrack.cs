/*
 * Track entry from a Browse result that adds creator, album and path text to the shared media
 * fields.
 */
using IxmeRen.Lib.Sonos.Models.Media.Base;

namespace IxmeRen.Lib.Sonos.Models.Media
{
    public class SonosTrack : SonosMediaItemBase
    {
        public string Creator { get; set; }

        public string Album { get; set; }

        public string Path { get; set; }
    }
}
