using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings;

/// <summary>
/// A setting the user turns on or off: its name, its description and whether it is shown.
/// </summary>
public class IxmeRenSettingsOption : IxmeRen.ViewModels.ViewModels.ViewModelBase
{
    private bool _checked;
    private bool _isVisible = true;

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
}
