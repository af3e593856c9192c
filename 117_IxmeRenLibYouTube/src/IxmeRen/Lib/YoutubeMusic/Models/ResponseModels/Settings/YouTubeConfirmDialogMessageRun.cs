/*
 * Holds the "text" string of one run within a dialog message.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeConfirmDialogMessageRun
    {
        [JsonProperty("text")]
        public string Text { get; set; }
    }
}
