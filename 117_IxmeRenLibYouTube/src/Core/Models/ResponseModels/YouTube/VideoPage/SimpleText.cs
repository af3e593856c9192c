/*
 * Holds a "simpleText" string; the property has a different name because members cannot share
 * their class's name.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class SimpleText
    {
        [Newtonsoft.Json.JsonProperty("simpleText")]
        public string SimpleTextString { get; set; }
    }
}
