/*
 * Binds the "tabs" array of a watch-next tabbed results block to a list of the shared Tab model.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels
{
    public class WatchNextTabbedResultsRenderer
    {
        [JsonProperty("tabs")]
        public List<Tab> Tabs { get; set; }
    }
}
