/*
 * Wraps an accessibilityData object that carries a label.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccessibilityPData
    {
        [Newtonsoft.Json.JsonProperty("accessibilityData")]
        public AccessibilityData AccessibilityData { get; set; }
    }
}
