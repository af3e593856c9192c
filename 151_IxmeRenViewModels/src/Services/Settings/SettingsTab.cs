using ReactiveUI;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Services.Settings.SpecificOptions;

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

    /// <summary>
    /// Every setting the tab shows: its options, those of its groups and any it shows elsewhere.
    /// </summary>
    public virtual IEnumerable<IxmeRenSettingsOption> AllOptions => Options.Concat(OptionGroups.SelectMany(x => x.Options));

    public void SetDefault() { foreach (var option in Options) option.SetDefault(); foreach (var group in OptionGroups) foreach (var option in group.Options) option.SetDefault(); }

    protected void AddOptions(params SettingsOptionType[] types)
    {
        foreach (var type in types)
        {
            Options.Add(IxmeRenSettingsOption.For<BoolOption>(type));
        }
    }
}
