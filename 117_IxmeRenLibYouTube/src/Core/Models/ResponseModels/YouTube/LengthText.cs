/*
 * Holds the length text of a playlist video, as given under "simpleText".
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class LengthText
    {
        [Newtonsoft.Json.JsonProperty("simpleText")]
        public string? SimpleText { get; set; }
    }
}
