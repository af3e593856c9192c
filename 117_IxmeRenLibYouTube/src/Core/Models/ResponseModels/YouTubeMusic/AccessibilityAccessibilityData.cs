/*
 * Holds the "label" string of an accessibility data object.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccessibilityAccessibilityData
    {
        [Newtonsoft.Json.JsonProperty("label")]
        public string Label { get; set; }
    }
}
