using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings;

/// <summary>
/// A settings tab that holds options, alone or in groups.
/// </summary>
public class SettingsTab : IxmeRen.ViewModels.ViewModels.Settings.SettingsTabViewModel
{
    private bool _isOptionEnabled;

    public ObservableCollection<IxmeRenSettingsOption> Options { get; } = new();

    public ObservableCollection<MutuallyExclusiveSettingsOptionGroup> OptionGroups { get; } = new();

    public bool IsOptionEnabled
    {
        get => _isOptionEnabled;
        set => this.RaiseAndSetIfChanged(ref _isOptionEnabled, value);
    }

    public void SetDefault() { foreach (var option in Options) option.SetDefault(); foreach (var group in OptionGroups) foreach (var option in group.Options) option.SetDefault(); }
}
