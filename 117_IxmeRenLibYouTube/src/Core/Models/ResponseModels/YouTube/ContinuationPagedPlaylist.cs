/*
 * Root of a continuation page response: the actions whose append lists carry the next items.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class ContinuationPagedPlaylist
    {
        [Newtonsoft.Json.JsonProperty("onResponseReceivedActions")]
        public List<OnResponseReceivedAction>? OnResponseReceivedActions { get; set; }
    }
}
