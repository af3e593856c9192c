using ReactiveUI;
using System;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The notification that offers a transfer preset; PresetSelected is set by the main view (it opens the transfer page).
/// </summary>
public class PresetNotificationViewModel : ViewModelBase
{
    private string _title = string.Empty;

    public PresetNotificationViewModel()
    {
        DonateClickedCommand = ReactiveCommand.Create(() => { });
        TrialClicked = ReactiveCommand.Create(() => { });
    }

    public string Title
    {
        get => _title;
        set => this.RaiseAndSetIfChanged(ref _title, value);
    }

    public Action PresetSelected { get; set; }
    public ReactiveCommand<Unit, Unit> DonateClickedCommand { get; }

    public ReactiveCommand<Unit, Unit> TrialClicked { get; }

}
