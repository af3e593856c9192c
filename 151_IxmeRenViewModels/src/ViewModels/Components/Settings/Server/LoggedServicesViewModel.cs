using IxmeRen.ViewModels.ViewModels.Base;
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.Components.Settings.Server;

/// <summary>
/// The services the user is signed in to, for the settings (clearing, exporting and importing them: settings issue).
/// </summary>
public class LoggedServicesViewModel : LoggedServicesViewModelBase
{
    public LoggedServicesViewModel()
    {
        ClearLoggedServicesCommand = ReactiveCommand.Create(() => { });
        ExportSettingsToClipboardCommand = ReactiveCommand.Create(() => { });
        ImportLoggedServicesCommand = ReactiveCommand.Create(() => { });
    }

    public ObservableCollection<SectionViewModelBase> LoggedServices => LoggedServicesViewModel;

    public ReactiveCommand<Unit, Unit> ClearLoggedServicesCommand { get; }

    public ReactiveCommand<Unit, Unit> ExportSettingsToClipboardCommand { get; }

    public ReactiveCommand<Unit, Unit> ImportLoggedServicesCommand { get; }

}
