/*
 * Binds a settings category's "items" array, where each item may or may not carry a setting action
 * renderer.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels.Settings
{
    public class YouTubeSettingCategoryCollectionRenderer
    {
        [JsonProperty("items")]
        public IList<YouTubeSettingCategoryCollectionRendererItem> Items { get; set; }
    }
}
