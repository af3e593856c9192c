/*
 * Maps one entry of appended continuation items: a playlist video, a further continuation marker,
 * or a music list item. Properties whose key is missing from the JSON stay null.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class ContinuationItem
    {
        [Newtonsoft.Json.JsonProperty("playlistVideoRenderer")]
        public PlaylistVideoRenderer PlaylistVideoRenderer { get; set; }

        [Newtonsoft.Json.JsonProperty("continuationItemRenderer")]
        public ContinuationItemRenderer? ContinuationItemRenderer { get; set; }

        [Newtonsoft.Json.JsonProperty("musicResponsiveListItemRenderer")]
        public MusicResponsiveListItemRenderer? MusicResponsiveListItemRenderer { get; set; }
    }
}
