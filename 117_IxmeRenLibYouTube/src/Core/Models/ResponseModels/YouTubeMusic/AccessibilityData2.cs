/*
 * Carries one label directly and another inside a nested accessibilityData object; the two are
 * read independently.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccessibilityData2
    {
        [Newtonsoft.Json.JsonProperty("label")]
        public string Label { get; set; }

        [Newtonsoft.Json.JsonProperty("accessibilityData")]
        public AccessibilityData AccessibilityData { get; set; }
    }
}
