/*
 * One playlist video list entry; Json.NET sets only the keys present, so either renderer may be
 * null.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class Renderer
    {
        [JsonProperty("playlistVideoRenderer")]
        public PlaylistVideoRenderer PlaylistVideoRenderer { get; set; }

        [JsonProperty("continuationItemRenderer")]
        public ContinuationItemRenderer ContinuationItemRenderer { get; set; }
    }
}
