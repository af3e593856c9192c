/*
 * Maps "text" to TextContent, since C# forbids a member named like its own class.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class Text
    {
        [JsonProperty("text")]
        public string TextContent { get; set; }
    }
}
