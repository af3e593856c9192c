/*
 * Maps one item-section entry to its optional playlist video list renderer.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Contents1
    {
        [Newtonsoft.Json.JsonProperty("playlistVideoListRenderer")]
        public PlaylistVideoListRenderer? PlaylistVideoListRenderer { get; set; }
    }
}
