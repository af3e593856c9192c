/*
 * One category item; only its "settingActionRenderer" key is read, and Json.NET ignores any other
 * keys.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeSettingCategoryCollectionRendererItem
    {
        [JsonProperty("settingActionRenderer")]
        public YouTubeSettingActionRenderer SettingActionRenderer { get; set; }
    }
}
