/*
 * Holds a video title as a list of text runs.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class VideoTitle
    {
        [Newtonsoft.Json.JsonProperty("runs")]
        public List<Run>? Runs { get; set; }
    }
}
