/*
 * Holds one "text" fragment from a video info runs list.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class Run
    {
        [JsonProperty("text")]
        public string Text { get; set; }
    }
}
