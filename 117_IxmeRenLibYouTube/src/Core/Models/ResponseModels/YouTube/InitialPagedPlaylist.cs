/*
 * Root of the first playlist page response, mapping its "contents" to the Shared Contents type.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class InitialPagedPlaylist
    {
        [Newtonsoft.Json.JsonProperty("contents")]
        public Contents? Contents { get; set; }
    }
}
