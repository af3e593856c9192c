/*
 * Maps an account item section: its header and its list of content entries.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountItemSectionRenderer
    {
        [Newtonsoft.Json.JsonProperty("contents")]
        public List<Content> Contents { get; set; }

        [Newtonsoft.Json.JsonProperty("header")]
        public Header Header { get; set; }
    }
}
