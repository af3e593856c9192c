/*
 * Holds a page's tabs and the selected one. SelectTabCommand moves the selection and loads a tab's
 * content the first time it is picked.
 */
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

/// <summary>
/// The tabs of a page and the one selected.
/// </summary>
public class TabNavigationViewModel : ViewModelBase
{
    private TabViewModelBase _selectedTab;

    public TabNavigationViewModel()
    {
        SelectTabCommand = ReactiveCommand.CreateFromTask<TabViewModelBase>(SelectTabAsync);
    }

    public ObservableCollection<TabViewModelBase> Tabs { get; } = new();

    public TabViewModelBase SelectedTab
    {
        get => _selectedTab;
        set => this.RaiseAndSetIfChanged(ref _selectedTab, value);
    }

    public ReactiveCommand<TabViewModelBase, Unit> SelectTabCommand { get; }

    /// <summary>
    /// A null tab is ignored. IsLoaded is set only after LoadAsync succeeds, so a failed load is
    /// tried again on the next pick, and the finally clears IsLoading either way.
    /// </summary>
    private async System.Threading.Tasks.Task SelectTabAsync(TabViewModelBase tab) { if (tab == null) return; if (SelectedTab != null) SelectedTab.IsSelected = false; SelectedTab = tab; tab.IsSelected = true; if (!tab.IsLoaded) { tab.IsLoading = true; try { await tab.LoadAsync(); tab.IsLoaded = true; } finally { tab.IsLoading = false; } } }
}
