using IxmeRen.Shared.Settings;
using IxmeRen.Shared.Settings.Enums;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings;

/// <summary>
/// A setting the user turns on or off: its name, its description and whether it is shown. Type is the
/// setting it stands for (saved and read by it).
/// </summary>
public class IxmeRenSettingsOption : IxmeRen.ViewModels.ViewModels.ViewModelBase
{
    private bool _checked;
    private bool _isVisible = true;

    public SettingsOptionType Type { get; set; }

    public string DisplayName { get; set; } = string.Empty;

    public string Display { get; set; } = string.Empty;

    public bool Checked
    {
        get => _checked;
        set => this.RaiseAndSetIfChanged(ref _checked, value);
    }

    public bool IsVisible
    {
        get => _isVisible;
        set => this.RaiseAndSetIfChanged(ref _isVisible, value);
    }

    public bool DefaultValue { get; set; }

    public void SetDefault() => Checked = DefaultValue;

    /// <summary>
    /// The option of a setting: its title and tip (its title where it has none) and its default (off where
    /// DefaultSettings has none), set to the default.
    /// </summary>
    public static T For<T>(SettingsOptionType type) where T : IxmeRenSettingsOption, new()
    {
        var title = UiSettingsOptionValues.SettingOptionTitles.TryGetValue(type, out var text) ? text : type.ToString();
        var option = new T
        {
            Type = type,
            Display = title,
            DisplayName = UiSettingsOptionValues.SettingOptionTooltips.TryGetValue(type, out var tip) ? tip : title,
            DefaultValue = DefaultSettings.DefaultFlags.TryGetValue(type, out var value) && value
        };
        option.SetDefault();
        return option;
    }
}
