/*
 * Root of a continuation page: actions hold appended items, which mix videos, music rows and
 * continuation entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class ContinuationPagedPlaylist
    {
        [JsonProperty("onResponseReceivedActions")]
        public List<OnResponseReceivedAction> OnResponseReceivedActions { get; set; }
    }
}
