using IxmeRen.ViewModels.ViewModels.Base;
using ReactiveUI;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace IxmeRen.ViewModels.ViewModels.Components.Settings.Server;

/// <summary>
/// The services the user is signed in to, for the settings: signing out of all of them. Exporting and importing
/// their sign-ins wait on a store of the services' accounts (none keeps them yet).
/// </summary>
public class LoggedServicesViewModel : LoggedServicesViewModelBase
{
    public LoggedServicesViewModel()
    {
        ClearLoggedServicesCommand = ReactiveCommand.CreateFromTask(SignOutAllAsync);
        ExportSettingsToClipboardCommand = ReactiveCommand.Create(() => { });
        ImportLoggedServicesCommand = ReactiveCommand.Create(() => { });
    }

    public ObservableCollection<SectionViewModelBase> LoggedServices => LoggedServicesViewModel;

    public ReactiveCommand<Unit, Unit> ClearLoggedServicesCommand { get; }

    public ReactiveCommand<Unit, Unit> ExportSettingsToClipboardCommand { get; }

    public ReactiveCommand<Unit, Unit> ImportLoggedServicesCommand { get; }

    /// <summary>
    /// Lists the sections that are signed in.
    /// </summary>
    public void Refresh(IEnumerable<SectionViewModelBase> sections)
    {
        LoggedServices.Clear();
        foreach (var section in sections?.Where(x => x.IsLogged) ?? Enumerable.Empty<SectionViewModelBase>())
        {
            LoggedServices.Add(section);
        }
    }

    /// <summary>
    /// Signs out of every listed service (by its section's sign-out) and empties the list.
    /// </summary>
    private async Task SignOutAllAsync()
    {
        foreach (var section in LoggedServices.ToList())
        {
            if (section.User.Logout != null)
            {
                await section.User.Logout.Execute();
            }
        }

        LoggedServices.Clear();
    }
}
