/*
 * Holds a playlist video's info text as a list of runs.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class VideoInfo
    {
        [Newtonsoft.Json.JsonProperty("runs")]
        public List<Run>? Runs { get; set; }
    }
}
