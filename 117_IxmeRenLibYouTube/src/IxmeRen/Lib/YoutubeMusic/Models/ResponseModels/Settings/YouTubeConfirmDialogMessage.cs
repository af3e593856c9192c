/*
 * Binds the JSON "runs" array of a dialog message to a list of run objects, each holding text.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeConfirmDialogMessage
    {
        [JsonProperty("runs")]
        public IList<YouTubeConfirmDialogMessageRun> Runs { get; set; }
    }
}
