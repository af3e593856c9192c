using IxmeRen.ViewModels.Models.Settings.WebHooksSettings;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// The web hooks settings: the program posts the auto-sync results to the addresses given.
/// </summary>
public class WebHooksSettingsTab : SettingsTab
{
    public WebHookOption SendAutoSyncResultWebHookOption { get; } = new("Send auto-sync results");

    public WebHookOption Settings => SendAutoSyncResultWebHookOption;
}
