/*
 * Lists a playlist's entries, which can be videos and can include a continuation renderer for
 * later pages.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class PlaylistVideoListRenderer
    {
        [JsonProperty("contents")]
        public List<Renderer> Contents { get; set; }
    }
}
