using System.Collections.ObjectModel;
using IxmeRen.ViewModels.ViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.Components.Settings.Server;

/// <summary>
/// The list of signed-in services under the name the settings control binds it by.
/// </summary>
public abstract class LoggedServicesViewModelBase : ViewModelBase
{
    public ObservableCollection<SectionViewModelBase> LoggedServicesViewModel { get; } = new();
}
