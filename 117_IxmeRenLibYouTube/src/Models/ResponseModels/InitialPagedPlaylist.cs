/*
 * Root of the first playlist page, reading only its "contents" key into the shared Contents model.
 */
using Newtonsoft.Json;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class InitialPagedPlaylist
    {
        [JsonProperty("contents")]
        public Contents Contents { get; set; }
    }
}
