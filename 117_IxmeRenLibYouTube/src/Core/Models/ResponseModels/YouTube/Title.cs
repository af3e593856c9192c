/*
 * Holds title text read from the "content" key.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Title
    {
        [Newtonsoft.Json.JsonProperty("content")]
        public string? Content { get; set; }
    }
}
