/*
 * Wraps accessibility data typed as AccessibilityAccessibilityData, which also holds only a label.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccessibilityPauseDataClass
    {
        [Newtonsoft.Json.JsonProperty("accessibilityData")]
        public AccessibilityAccessibilityData AccessibilityData { get; set; }
    }
}
