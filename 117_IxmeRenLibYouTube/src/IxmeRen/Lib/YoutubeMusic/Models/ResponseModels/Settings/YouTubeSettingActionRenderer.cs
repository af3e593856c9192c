/*
 * Wraps a setting action's "confirmDialog" object, which Json.NET leaves null when the JSON omits
 * that key.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeSettingActionRenderer
    {
        [JsonProperty("confirmDialog")]
        public YouTubeSettingActionRendererConfirmDialog ConfirmDialog { get; set; }
    }
}
