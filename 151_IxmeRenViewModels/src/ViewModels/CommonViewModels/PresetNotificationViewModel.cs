using IxmeRen.Abstractions.Extensions;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;
using System;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The notification that a transfer preset is active: its title (the preset's name, the settings' preset unless
/// another is given), donating (its page) or going on with the trial to the transfer (PresetSelected, which the
/// main view sets: it opens the transfer page).
/// </summary>
public class PresetNotificationViewModel : ViewModelBase
{
    private string _title = string.Empty;

    public PresetNotificationViewModel()
    {
        DonateClickedCommand = ReactiveCommand.Create(() => IxmeRenConfig.DonatePage.OpenUrl());
        TrialClicked = ReactiveCommand.Create(() => PresetSelected?.Invoke());
    }

    public string Title
    {
        get => string.IsNullOrEmpty(_title) ? MainViewModel?.SettingsVM?.SelectedTransferPreset?.Name ?? string.Empty : _title;
        set => this.RaiseAndSetIfChanged(ref _title, value);
    }

    public Action PresetSelected { get; set; }
    public ReactiveCommand<Unit, Unit> DonateClickedCommand { get; }

    public ReactiveCommand<Unit, Unit> TrialClicked { get; }

}
