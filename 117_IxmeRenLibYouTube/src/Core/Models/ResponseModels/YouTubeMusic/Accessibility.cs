/*
 * Wraps the accessibilityData object whose label gives the accessible text.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class Accessibility
    {
        [Newtonsoft.Json.JsonProperty("accessibilityData")]
        public AccessibilityData AccessibilityData { get; set; }
    }
}
