/*
 * Holds one web hook option for sending auto-sync results; its enable switch gets the
 * SendAutoSyncResultToEndpoint type, so AllOptions includes it and SettingsViewModel loads and
 * saves it like the other options.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Shared.Consts;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Models.Settings.WebHooksSettings;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// The web hooks settings: the program posts the auto-sync results to the addresses given.
/// </summary>
public class WebHooksSettingsTab : SettingsTab
{
    public WebHooksSettingsTab()
    {
        SendAutoSyncResultWebHookOption.EnableWebHooksOption.Type = SettingsOptionType.SendAutoSyncResultToEndpoint;
    }

    public WebHookOption SendAutoSyncResultWebHookOption { get; } = new(UiSettingOptionConsts.SendAutoSyncResultToEndpoint);

    public override IEnumerable<IxmeRenSettingsOption> AllOptions => base.AllOptions.Append(SendAutoSyncResultWebHookOption.EnableWebHooksOption);

    /// <summary>
    /// An alias of the same option; SettingsViewModel reads and fills its endpoints through it.
    /// </summary>
    public WebHookOption Settings => SendAutoSyncResultWebHookOption;
}
