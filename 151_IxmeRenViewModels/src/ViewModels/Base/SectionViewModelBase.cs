using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// A section of the program: a service, file format or web source that the user opens from the start
/// page or the side bar. It holds the service's state and its tabs.
/// </summary>
public abstract class SectionViewModelBase : ViewModelBase
{
    private TabViewModelBase _selectedTab;
    private string _additionalInfo = string.Empty;
    private string _description = string.Empty;
    private bool _isLoading;

    protected SectionViewModelBase(string name)
    {
        Name = name;
        ServiceInfo = new ServiceInfo { Name = name };
        SelectTabCommand = ReactiveCommand.CreateFromTask<TabViewModelBase>(SelectTabAsync);
        AddAccountCommand = ReactiveCommand.CreateFromTask(AddAccountAsync);
    }

    public string Name { get; }

    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    public ServiceInfo ServiceInfo { get; }

    public LogoStyleKey LogoKey { get; protected set; }
    public LogoStyleKey SmallLogoKey { get; protected set; }
    public LeftSideBarLogoKey LeftSideBarLogoKey { get; protected set; }

    public string AdditionalInfo
    {
        get => _additionalInfo;
        set
        {
            SetProperty(ref _additionalInfo, value);
            this.RaisePropertyChanged(nameof(IsAdditionalInfoVisible));
        }
    }

    public bool IsAdditionalInfoVisible => !string.IsNullOrEmpty(AdditionalInfo);

    public ServiceAuthorizingState AdditionalInfoState => ServiceInfo.ServiceAuthorizingState;

    public bool IsLoading
    {
        get => _isLoading;
        set => SetProperty(ref _isLoading, value);
    }

    public ObservableCollection<TabViewModelBase> Tabs { get; } = new();

    public TabViewModelBase SelectedTab
    {
        get => _selectedTab;
        set
        {
            if (_selectedTab != null)
            {
                _selectedTab.IsSelected = false;
            }

            SetProperty(ref _selectedTab, value);
            if (value != null)
            {
                value.IsSelected = true;
            }
        }
    }

    public ReactiveCommand<TabViewModelBase, Unit> SelectTabCommand { get; }

    public ReactiveCommand<Unit, Unit> AddAccountCommand { get; }

    /// <summary>
    /// Selects a tab and loads it the first time.
    /// </summary>
    public virtual async Task SelectTabAsync(TabViewModelBase tab)
    {
        if (tab == null)
        {
            return;
        }

        SelectedTab = tab;
        if (!tab.IsLoaded)
        {
            tab.IsLoading = true;
            try
            {
                await tab.LoadAsync();
                tab.IsLoaded = true;
            }
            finally
            {
                tab.IsLoading = false;
            }
        }
    }

    /// <summary>
    /// Signs in to the section's service; sections with accounts override it.
    /// </summary>
    protected virtual Task AddAccountAsync() => Task.CompletedTask;

    public override string ToString() => Name;
}
