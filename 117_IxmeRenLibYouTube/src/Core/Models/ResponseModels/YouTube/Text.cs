/*
 * Holds a value read from "text"; the property has a different name because a C# member cannot
 * share its class's name.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Text
    {
        [Newtonsoft.Json.JsonProperty("text")]
        public string? TextContent { get; set; }
    }
}
