/*
 * Lists the entries of the inner watch page results.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class Results2
    {
        [Newtonsoft.Json.JsonProperty("contents")]
        public List<Content> Contents { get; set; }
    }
}
