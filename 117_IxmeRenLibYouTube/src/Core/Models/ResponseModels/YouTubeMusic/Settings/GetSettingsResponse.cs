/*
 * Describes the settings response as a nested chain that Newtonsoft.Json fills from JSON: items,
 * each holding a setting category collection, whose items carry a setting action renderer, then a
 * confirm dialog, its renderer, the dialog messages and finally text runs. Any missing level stays
 * null, so a reader must check each step before going deeper.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.Settings;

public class YouTubeConfirmDialogMessage
{
    [JsonProperty("runs")]
    public IList<YouTubeConfirmDialogMessageRun> Runs { get; set; }
}

public class YouTubeConfirmDialogMessageRun
{
    [JsonProperty("text")]
    public string Text { get; set; }
}

public class YouTubeConfirmDialogRenderer
{
    [JsonProperty("dialogMessages")]
    public IList<YouTubeConfirmDialogMessage> DialogMessages { get; set; }
}

public class YouTubeSettingActionRenderer
{
    [JsonProperty("confirmDialog")]
    public YouTubeSettingActionRendererConfirmDialog ConfirmDialog { get; set; }
}

public class YouTubeSettingActionRendererConfirmDialog
{
    [JsonProperty("confirmDialogRenderer")]
    public YouTubeConfirmDialogRenderer ConfirmDialogRenderer { get; set; }
}

public class YouTubeSettingCategoryCollectionRenderer
{
    [JsonProperty("items")]
    public IList<YouTubeSettingCategoryCollectionRendererItem> Items { get; set; }
}

public class YouTubeSettingCategoryCollectionRendererItem
{
    [JsonProperty("settingActionRenderer")]
    public YouTubeSettingActionRenderer SettingActionRenderer { get; set; }
}

/// <summary>
/// The attribute binds settingCategoryCollectionRenderer to this shorter property name.
/// </summary>
public class YouTubeSettingsItem
{
    [JsonProperty("settingCategoryCollectionRenderer")]
    public YouTubeSettingCategoryCollectionRenderer CategoryCollectionRenderer { get; set; }
}

public class YouTubeSettingsResponse
{
    [JsonProperty("items")]
    public IList<YouTubeSettingsItem> Items { get; set; }
}
