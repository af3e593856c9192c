/*
 * One entry in a continuation page, mapping three renderer keys. Json.NET fills only the keys
 * present in the JSON and leaves the others null, so a reader must null-check each property. A
 * continuationItemRenderer entry carries a continuation token rather than a video or music row.
 */
using Newtonsoft.Json;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class ContinuationItem
    {
        [JsonProperty("playlistVideoRenderer")]
        public PlaylistVideoRenderer PlaylistVideoRenderer { get; set; }

        [JsonProperty("continuationItemRenderer")]
        public ContinuationItemRenderer ContinuationItemRenderer { get; set; }

        [JsonProperty("musicResponsiveListItemRenderer")]
        public MusicResponsiveListItemRenderer MusicResponsiveListItemRenderer { get; set; }
    }
}
