using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    /// <summary>
    /// Lists the rows of a playlist video list, each a video or a continuation marker.
    /// </summary>
    public class PlaylistVideoListRenderer
    {
        [Newtonsoft.Json.JsonProperty("contents")]
        public List<Renderer> Contents { get; set; }
    }
}
