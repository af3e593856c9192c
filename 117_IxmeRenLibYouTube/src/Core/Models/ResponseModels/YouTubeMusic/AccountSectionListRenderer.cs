/*
 * Maps an account section list: its header and its content entries.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountSectionListRenderer
    {
        [Newtonsoft.Json.JsonProperty("contents")]
        public List<Content> Contents { get; set; }

        [Newtonsoft.Json.JsonProperty("header")]
        public Header Header { get; set; }
    }
}
