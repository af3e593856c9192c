using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// A new automatic sync being set up on the auto-sync page: its source and destination (creating it belongs to the auto-sync job).
/// </summary>
public class AutoSyncCreationModel : ViewModels.ViewModelBase
{
    public AutoSyncCreationModel()
    {
        AddAutoSyncCommand = ReactiveCommand.Create(() => { });
    }

    public AutoSyncSideModel SourceModel { get; } = new();

    public AutoSyncSideModel DestinationModel { get; } = new();

    public ReactiveCommand<Unit, Unit> AddAutoSyncCommand { get; }

}
