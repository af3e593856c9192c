/*
 * Result of GetPlaylist, where Id holds the source URL. The setters are internal, so code outside
 * this assembly can only read the values.
 */
using IxmeRen.Lib.YoutubeMusic.Models;

namespace IxmeRen.Lib.BillboardUrl.Models
{
    public class BillboardPlaylist
    {
        public string Title { get; internal set; }
        public string Id { get; internal set; }
        public List<YoutubeTrack> AllTracks { get; internal set; }
        public string ImageLink { get; internal set; }
    }
}
