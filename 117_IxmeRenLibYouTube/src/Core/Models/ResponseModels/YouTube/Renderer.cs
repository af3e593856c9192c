/*
 * One playlist row: a video renderer or a continuation renderer, set by whichever key the row has;
 * the other stays null.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Renderer
    {
        [Newtonsoft.Json.JsonProperty("playlistVideoRenderer")]
        public PlaylistVideoRenderer? PlaylistVideoRenderer { get; set; }

        [Newtonsoft.Json.JsonProperty("continuationItemRenderer")]
        public ContinuationItemRenderer? ContinuationItemRenderer { get; set; }
    }
}
