using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// Apple Music's settings: the storefront (country) its catalogue is searched in.
/// </summary>
public class AppleMusicSettingsTab : SettingsTab
{
    private string _selectedStorefront = "us";

    public IReadOnlyList<string> Storefronts { get; } = new[] { "us", "gb", "de", "fr", "it", "es", "nl", "ru", "ua", "pt", "br" };

    public string SelectedStorefront
    {
        get => _selectedStorefront;
        set => this.RaiseAndSetIfChanged(ref _selectedStorefront, value);
    }

    public AppleMusicSettingsTab SelectedSettingsTab => this;
}
