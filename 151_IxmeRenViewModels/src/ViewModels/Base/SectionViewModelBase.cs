using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.Users;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Templates;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// A section of the program: a service, file format or web source that the user opens from the start
/// page or the side bar. It holds the service's state and its tabs.
/// </summary>
public abstract class SectionViewModelBase : ServiceTileViewModel
{
    private TabViewModelBase _selectedTab;
    private bool _isLoading;
    private bool _isFavourite;

    protected SectionViewModelBase(string name) : base(name)
    {
        ServiceInfo = new ServiceInfo { Name = name };
        SelectTabCommand = ReactiveCommand.CreateFromTask<TabViewModelBase>(SelectTabAsync);
        AddAccountCommand = ReactiveCommand.CreateFromTask(AddAccountAsync);
        ToggleFavouriteCommand = ReactiveCommand.Create(() => { IsFavourite = !IsFavourite; });
    }

    public ServiceInfo ServiceInfo { get; }

    public ServiceInfo Service => ServiceInfo;

    /// <summary>
    /// The image of the service's items that have none.
    /// </summary>
    public string FallbackMusicItemCoverPath => ServiceInfo.FallbackImage;

    public LogoStyleKey LogoKey { get; protected set; }
    public LogoStyleKey SmallLogoKey { get; protected set; }
    public LeftSideBarLogoKey LeftSideBarLogoKey { get; protected set; }

    /// <summary>
    /// Style class of the service's logo.
    /// </summary>
    public string LogoPath => LogoKey.ToString();

    /// <summary>
    /// Style classes of the service's icon in the side bar's list, and of the icon of the selected one.
    /// </summary>
    public string Icon { get; protected set; } = string.Empty;
    public string SelectedIcon { get; protected set; } = string.Empty;

    /// <summary>
    /// The signed-in user of the service, as the side bar and the settings show it.
    /// </summary>
    public UserInfoPanelModel User { get; } = new();

    public bool IsLogged => ServiceInfo.RegistrationState == RegistrationState.Logged;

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
    /// Whether the user marked the service as a favourite on its tile; the tile's star toggles it.
    /// </summary>
    public bool IsFavourite
    {
        get => _isFavourite;
        set => SetProperty(ref _isFavourite, value);
    }

    public ReactiveCommand<Unit, Unit> ToggleFavouriteCommand { get; }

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
