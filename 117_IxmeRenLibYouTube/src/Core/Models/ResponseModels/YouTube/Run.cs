/*
 * Holds the text of one run in a runs list.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Run
    {
        [Newtonsoft.Json.JsonProperty("text")]
        public string Text { get; set; }
    }
}
