using IxmeRen.ViewModels.AutoSync;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.AutosyncViewModels.MySyncs;

/// <summary>
/// The "my syncs" list of the auto-sync page; its parent creates new syncs.
/// </summary>
public class MySyncsViewModel : ViewModels.ViewModelBase
{
    public AutoSyncViewModel ParentViewModel { get; set; }

}
