using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels;

/// <summary>
/// A tab that shows its sub-tabs as tiles (charts); opening one selects it.
/// </summary>
public class TilesTabViewModelBase : TabViewModelBase
{
    private TabViewModelBase _openedTab;

    public TilesTabViewModelBase()
    {
        OpenTabCommand = ReactiveCommand.CreateFromTask<TabViewModelBase>(async tab => { OpenedTab = tab; if (tab != null && !tab.IsLoaded) { tab.IsLoading = true; try { await tab.LoadAsync(); tab.IsLoaded = true; } finally { tab.IsLoading = false; } } });
    }

    public ObservableCollection<TabViewModelBase> Tabs { get; } = new();

    public TabViewModelBase OpenedTab
    {
        get => _openedTab;
        set => this.RaiseAndSetIfChanged(ref _openedTab, value);
    }

    public ReactiveCommand<TabViewModelBase, Unit> OpenTabCommand { get; }

}
