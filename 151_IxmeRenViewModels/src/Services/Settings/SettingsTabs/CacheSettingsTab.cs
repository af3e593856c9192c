using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// The cache of images and library data (clearing it: settings issue).
/// </summary>
public class CacheSettingsTab : SettingsTab
{
    public CacheSettingsTab()
    {
        ClearCacheCommand = ReactiveCommand.Create(() => { });
    }

    public ReactiveCommand<Unit, Unit> ClearCacheCommand { get; }

}
