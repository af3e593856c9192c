using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.Settings;

/// <summary>
/// A tab of the settings page: its title, icon and the control that shows it.
/// </summary>
public class SettingsTabViewModel : ViewModelBase
{
    public string Title { get; set; } = string.Empty;

    public string IconClass { get; set; } = string.Empty;

    public string ContentClass { get; set; } = string.Empty;

}
