/*
 * One entry of an item section, wrapping its playlist video list renderer.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class Contents1
    {
        [JsonProperty("playlistVideoListRenderer")]
        public PlaylistVideoListRenderer PlaylistVideoListRenderer { get; set; }
    }
}
