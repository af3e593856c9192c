/*
 * Adds the "confirmDialogRenderer" wrapper level between a setting action and its dialog messages.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeSettingActionRendererConfirmDialog
    {
        [JsonProperty("confirmDialogRenderer")]
        public YouTubeConfirmDialogRenderer ConfirmDialogRenderer { get; set; }
    }
}
