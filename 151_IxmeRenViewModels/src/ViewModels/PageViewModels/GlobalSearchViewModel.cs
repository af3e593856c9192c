using System.Collections.ObjectModel;
using System.Reactive;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The search across the signed-in services: a tab of tracks found in each (searching belongs to
/// the search job).
/// </summary>
public class GlobalSearchViewModel : ViewModelBase
{
    private TabWithTracksViewModelBase _selectedTab;

    public GlobalSearchViewModel()
    {
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
    }

    public ObservableCollection<TabWithTracksViewModelBase> Tabs { get; } = new();

    public TabWithTracksViewModelBase SelectedTab
    {
        get => _selectedTab;
        set => SetProperty(ref _selectedTab, value);
    }

    public ReactiveCommand<Unit, Unit> BackCommand { get; }
}
