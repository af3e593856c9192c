/*
 * Binds a video info's "runs" list of text fragments, keeping their JSON order.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class VideoInfo
    {
        [JsonProperty("runs")]
        public List<Run> Runs { get; set; }
    }
}
