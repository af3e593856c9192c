/*
 * One top-level settings item, mapping "settingCategoryCollectionRenderer" to a property named
 * CategoryCollectionRenderer, so the JSON and C# names differ.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeSettingsItem
    {
        [JsonProperty("settingCategoryCollectionRenderer")]
        public YouTubeSettingCategoryCollectionRenderer CategoryCollectionRenderer { get; set; }
    }
}
