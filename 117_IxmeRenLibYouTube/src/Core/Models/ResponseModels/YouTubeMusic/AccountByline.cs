/*
 * Holds an account byline as a list of text runs.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountByline
    {
        [Newtonsoft.Json.JsonProperty("runs")]
        public List<Run> Runs { get; set; }
    }
}
