using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.AutoSync;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using IxmeRen.ViewModels.ViewModels.ContactSupport;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TransferViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The view models of the main view's pages, and the menu and side bar commands that open them.
/// </summary>
public partial class MainViewModel
{
    private object _selectedSection;
    private bool _isOnlineMode = true;
    private TabCommandHandler _shareHandler;
    private TabCommandHandler _exportHandler;

    public SettingsViewModel SettingsVM { get; private set; }
    public StartViewModel StartVM { get; private set; }
    public TransferToViewModel TransferToVM { get; private set; }
    public SmartPlaylistServicesViewModel SmartPlaylistServicesVM { get; private set; }
    public StatsViewModel StatsVM { get; private set; }
    public ContactSupportViewModel ContactSupportVM { get; private set; }
    public PromotionViewModel PromotionViewModel { get; private set; }
    public AutoSyncViewModel AutoSyncVM { get; private set; }
    public AutoSyncViewModel AutosyncViewModel => AutoSyncVM;
    public AutoSyncViewModel Autosync => AutoSyncVM;
    public TransferViewModel TransferVm { get; private set; }
    public QuizViewModel QuizVM { get; private set; }
    public BillBoardViewModel BillBoardViewModel { get; private set; }
    public ChartsViewModel ChartsVM { get; private set; }
    public ExploreViewModel ExploreVM { get; private set; }
    public AmazonSearchNotificationViewModel AmazonSearchNotificationViewModel { get; private set; }
    public PresetNotificationViewModel PresetNotificationViewModel { get; private set; }
    public ServiceSidebarViewModel ServiceSidebarViewModel { get; } = new();
    public ServiceSidebarViewModel ServiceSidebar => ServiceSidebarViewModel;
    public ReactiveCommand<int, Unit> NavigateHome => ServiceSidebar.NavigateHome;
    public int Order => ServiceSidebar.Order;
    /// <summary>
    /// What the side bar's user panel shows: the selected section's user and accounts.
    /// </summary>
    public object UserInfoViewModel => SelectedSidebarItem?.UserInfoViewModel;
    public GlobalSearchViewModel GlobalSearch { get; } = new();

    /// <summary>
    /// The bottom bar's share and export buttons, on the open tab.
    /// </summary>
    public TabCommandHandler ShareHandler => _shareHandler ??= new TabCommandHandler(Constants.Commands.Share, () => SelectedTab);
    public TabCommandHandler ExportHandler => _exportHandler ??= new TabCommandHandler(Constants.Commands.ExportAs, () => SelectedTab);

    /// <summary>
    /// The automatic sync being set up on the auto-sync page.
    /// </summary>
    public AutoSyncCreationModel AutoSyncModel { get; } = new();

    /// <summary>
    /// True once the new sync's source and destination are chosen (set by the auto-sync job); the service lists
    /// are locked then.
    /// </summary>
    public bool IsValidConfigured { get; set; }

    public ObservableCollection<ChartsServiceViewModel> ChartsServices => ChartsVM?.ChartsServices;

    /// <summary>
    /// The section whose page is open (a service, the charts).
    /// </summary>
    public object SelectedSection
    {
        get => _selectedSection;
        set => SetProperty(ref _selectedSection, value);
    }

    /// <summary>
    /// The tab open in the selected service's page.
    /// </summary>
    public TabViewModelBase SelectedTab => SelectedSidebarItem?.SelectedTab;

    /// <summary>
    /// The section whose tabs the content control shows.
    /// </summary>
    public SectionViewModelBase Navigator => SelectedSidebarItem;

    public bool IsOnlineMode
    {
        get => _isOnlineMode;
        set => SetProperty(ref _isOnlineMode, value);
    }

    public bool HasLoggedAccounts => SettingsVM?.LoggedServicesViewModel.LoggedServices.Count > 0;

    public ReactiveCommand<Unit, Unit> BackCommand { get; } =
        ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());

    public ReactiveCommand<Unit, Unit> OpenSettingsCommand { get; } = NavigateCommand("Settings");
    public ReactiveCommand<Unit, Unit> OpenSupportCommand { get; } = NavigateCommand("Contact Support");
    public ReactiveCommand<Unit, Unit> MoveToMySyncs { get; } = NavigateCommand("AutoSyncMySyncsPage");
    public ReactiveCommand<Unit, Unit> ShowSmartPlaylists { get; } = NavigateCommand("SmartPlaylistServicesPage");
    public ReactiveCommand<Unit, Unit> ShowSmartPlaylistQuiz { get; } = NavigateCommand("QuizPage");
    public ReactiveCommand<Unit, Unit> ShowUserTrackingHistory { get; } = NavigateCommand("StatsPage");
    public ReactiveCommand<string, Unit> Command_Help => OpenUrlCommand;

    private static ReactiveCommand<Unit, Unit> NavigateCommand(string key) =>
        ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(key));

    partial void AddBuildSteps(List<BuildStep> steps)
    {
        steps.Add(new BuildStep("Settings", () => SettingsVM = new SettingsViewModel()));
        steps.Add(new BuildStep("Services", () =>
        {
            StartVM = new StartViewModel(OpenSectionAsync);
            TransferToVM = new TransferToViewModel();
            SmartPlaylistServicesVM = new SmartPlaylistServicesViewModel();
            StatsVM = new StatsViewModel();
            BillBoardViewModel = new BillBoardViewModel();
            ChartsVM = new ChartsViewModel();
            ExploreVM = new ExploreViewModel();
            BuildSections();
        }));
        steps.Add(new BuildStep("Support", () =>
        {
            ContactSupportVM = new ContactSupportViewModel();
            PromotionViewModel = new PromotionViewModel();
            AmazonSearchNotificationViewModel = new AmazonSearchNotificationViewModel();
            PresetNotificationViewModel = new PresetNotificationViewModel();
        }));
        steps.Add(new BuildStep("Auto-sync", () => AutoSyncVM = new AutoSyncViewModel(this)));
        steps.Add(new BuildStep("Transfer", () =>
        {
            TransferVm = new TransferViewModel(this, OpenSignInWindowAsync);
            QuizVM = new QuizViewModel();
        }));
    }

    /// <summary>
    /// The sign-in window (entering a licence code); completes when it is closed.
    /// </summary>
    private Task OpenSignInWindowAsync() => GlobalContainer.NavigationContainer?.OpenSignInWindowAsync() ?? Task.CompletedTask;
}
