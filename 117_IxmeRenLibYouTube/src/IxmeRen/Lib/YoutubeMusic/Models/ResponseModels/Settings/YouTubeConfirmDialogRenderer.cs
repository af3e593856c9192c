/*
 * Binds "dialogMessages"; the dialog's text sits two lists down, first in messages and then in
 * their runs.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeConfirmDialogRenderer
    {
        [JsonProperty("dialogMessages")]
        public IList<YouTubeConfirmDialogMessage> DialogMessages { get; set; }
    }
}
