/*
 * Wraps the "thumbnails" array of url entries for a playlist video.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Thumbnails
    {
        [Newtonsoft.Json.JsonProperty("thumbnails")]
        public List<Thumbnail> ThumbnailList { get; set; }
    }
}
