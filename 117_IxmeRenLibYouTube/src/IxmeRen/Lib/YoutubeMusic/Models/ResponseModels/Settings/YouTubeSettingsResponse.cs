/*
 * Root of the settings response: items lead to categories, then actions, confirm dialogs and
 * finally text runs.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeSettingsResponse
    {
        [JsonProperty("items")]
        public IList<YouTubeSettingsItem> Items { get; set; }
    }
}
