using IxmeRen.ViewModels.Enum;
using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels;

/// <summary>
/// An auto-sync page: the kinds of items a sync copies and the one shown.
/// </summary>
public class AutoSyncPageViewModelBase : ViewModels.ViewModelBase
{
    private SyncType _selectedSyncType;

    public AutoSyncPageViewModelBase()
    {
        HelpCommand = ReactiveCommand.Create(() => IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("AutoSyncHelpPage"));
    }

    public IReadOnlyList<SyncType> SyncTypes { get; } = System.Enum.GetValues<SyncType>();

    /// <summary>
    /// The page itself, as the command bar template reaches it.
    /// </summary>
    public AutoSyncPageViewModelBase ViewModel => this;

    public SyncType SelectedSyncType
    {
        get => _selectedSyncType;
        set => this.RaiseAndSetIfChanged(ref _selectedSyncType, value);
    }

    public ReactiveCommand<Unit, Unit> HelpCommand { get; }

}
