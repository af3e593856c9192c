/*
 * Holds an image's sources, each with a url and a pixel size.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Image
    {
        [Newtonsoft.Json.JsonProperty("sources")]
        public List<Source>? Sources { get; set; }
    }
}
