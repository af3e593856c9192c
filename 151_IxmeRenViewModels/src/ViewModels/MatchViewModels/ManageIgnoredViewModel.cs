using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using IxmeRen.ViewModels.ViewModels.MatchViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// The manage-ignored window: a tab that adds matched tracks to the ignored list and one that
/// takes ignored tracks off it.
/// </summary>
public class ManageIgnoredViewModel : ViewModelBase
{
    private ManageIgnoredTabViewModelBase _selectedTab;

    public ManageIgnoredViewModel()
    {
        Tabs.Add(new ManageIgnoredAddTabViewModel());
        Tabs.Add(new ManageIgnoredRemoveTabViewModel());
        _selectedTab = Tabs.First();
    }

    public ObservableCollection<ManageIgnoredTabViewModelBase> Tabs { get; } = new();

    public ManageIgnoredTabViewModelBase SelectedTab
    {
        get => _selectedTab;
        set => SetProperty(ref _selectedTab, value);
    }

    public ICommand CancelCommand { get; set; }
}

/// <summary>
/// Matched tracks of the item picked in <see cref="Tabs"/> that can be added to the ignored list.
/// </summary>
public class ManageIgnoredAddTabViewModel : ManageIgnoredTabViewModelBase
{
    private MatchItemViewModel _selectedTab;

    public override string TabClass => "Add";

    /// <summary>
    /// The matched items whose tracks the tab offers.
    /// </summary>
    public ObservableCollection<MatchItemViewModel> Tabs { get; } = new();

    public MatchItemViewModel SelectedTab
    {
        get => _selectedTab;
        set => SetProperty(ref _selectedTab, value);
    }
}

/// <summary>
/// Ignored tracks that can be taken off the ignored list.
/// </summary>
public class ManageIgnoredRemoveTabViewModel : ManageIgnoredTabViewModelBase
{
    public override string TabClass => "Remove";
}
