using System.Collections.Generic;
using IxmeRen.Shared.Settings;
using IxmeRen.ViewModels.Enum;
using Newtonsoft.Json;

namespace IxmeRen.ViewModels.Services.Settings.Models;

/// <summary>
/// The settings as their file keeps them: the options that were saved (071's SettingsOption: type and state) and
/// the tabs' other values. A new instance holds the defaults.
/// </summary>
public class SavedSettings
{
    public List<SettingsOption> Options { get; set; } = new();

    /// <summary>
    /// The transfer preset by its name, and the accuracy of the broad one.
    /// </summary>
    public string TransferPreset { get; set; } = Shared.Consts.UiTransferPresetConsts.BroadMatchName;

    public uint TransferAccuracy { get; set; } = 80;

    public SearchResultFilterCategory SearchResultFilterCategory { get; set; } = SearchResultFilterCategory.Normal;

    public uint SpotifyTransferAccuracy { get; set; } = 80;

    public bool IsAppleMusicStorefrontEnabled { get; set; }

    public string AppleMusicStorefront { get; set; } = "us";

    [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
    public List<string> TxtFormatItems { get; set; } = new() { "Artist", "Title", "Album" };

    public bool IsPathFormatEnabled { get; set; }

    [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
    public List<string> PathFormatItems { get; set; } = new() { "Artist", "Album" };

    public InitialPageKey InitialPage { get; set; }

    public List<string> WebHookEndpoints { get; set; } = new();
}
