using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Templates;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// A section of the program: a service, file format or web source that the user opens from the start
/// page or the side bar. It holds the service's state, its sign-in and its tabs; what its client can
/// do with the library (search, create playlists, ...) is in the other parts of this class.
/// </summary>
public abstract partial class SectionViewModelBase : ServiceTileViewModel
{
    private TabViewModelBase _selectedTab;
    private bool _isLoading;
    private bool _isFavourite;

    protected SectionViewModelBase(string name, ServicesGroupKind group = ServicesGroupKind.MusicServices) : base(name)
    {
        Group = group;
        Description = name;
        ServiceInfo = new ServiceInfo { Name = name };
        SelectTabCommand = ReactiveCommand.CreateFromTask<TabViewModelBase>(SelectTabAsync);
        AddAccountCommand = ReactiveCommand.CreateFromTask(AddAccountAsync);
        LogoutCommand = ReactiveCommand.CreateFromTask(LogoutAsync);
        ToggleFavouriteCommand = ReactiveCommand.Create(() => { IsFavourite = !IsFavourite; });
        TransferCommand = ReactiveCommand.CreateFromTask<object>(_ => TransferAsync(),
            this.WhenAnyValue(x => x.SelectedTab, x => x.SelectedTab.SelectionInfo.Count, (tab, count) => tab != null && count > 0));
        AdditionalInfo = new NoAccountManagerViewModel(this);
        ServiceInfo.RegistrationState = RegistrationState.RegistrationNotRequired;
        ServiceInfo.Changed.Subscribe(_ =>
        {
            this.RaisePropertyChanged(nameof(IsLogged));
            this.RaisePropertyChanged(nameof(AdditionalInfoState));
        });
    }

    /// <summary>
    /// The start page's group that the section is shown in.
    /// </summary>
    public ServicesGroupKind Group { get; }

    /// <summary>
    /// The key of the page that shows the section's tabs.
    /// </summary>
    public virtual string PageKey => "Content";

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
    /// Style class of the section's item in the auto-sync lists (its logo's).
    /// </summary>
    public string ClassName => LogoPath;

    /// <summary>
    /// Style classes of the service's icon in the side bar's list, and of the icon of the selected one.
    /// </summary>
    public string Icon { get; protected set; } = string.Empty;
    public string SelectedIcon { get; protected set; } = string.Empty;

    /// <summary>
    /// The section's sign-in: how it is signed in to and who is. Sections with accounts set an account
    /// manager; the others keep a manager that shows no user.
    /// </summary>
    public InitializationManagerViewModelBase InitializationManager
    {
        get => AdditionalInfo;
        protected set => AdditionalInfo = value;
    }

    public InitializationManagerViewModelBase AccountsManager => InitializationManager;

    /// <summary>
    /// What the side bar's default user panel reads (its user and accounts panels).
    /// </summary>
    public InitializationManagerViewModelBase DataContext => InitializationManager;

    /// <summary>
    /// The signed-in user of the service, as the side bar and the settings show it.
    /// </summary>
    public InitializationManagerViewModelBase User => InitializationManager;

    /// <summary>
    /// What the side bar's user panel of the section's page shows (sections with their own panel
    /// give its view model).
    /// </summary>
    public virtual object UserInfoViewModel => this;

    /// <summary>
    /// The view model of the section that the main view's transfer button runs.
    /// </summary>
    public SectionViewModelBase ViewModel => this;

    public bool IsLogged => ServiceInfo.RegistrationState == RegistrationState.Logged;

    /// <summary>
    /// True while the service needs a sign-in before its library can be read.
    /// </summary>
    public bool RequiresSignIn => ServiceInfo.RegistrationState == RegistrationState.Nonlogin;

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

            if (GlobalContainer.MainVm?.SelectedSidebarItem == this)
            {
                GlobalContainer.MainVm.OnSelectedTabChanged();
            }
        }
    }

    public ReactiveCommand<TabViewModelBase, Unit> SelectTabCommand { get; }

    public ReactiveCommand<Unit, Unit> AddAccountCommand { get; }

    public ReactiveCommand<Unit, Unit> LogoutCommand { get; }

    /// <summary>
    /// Transfers what is selected in the open tab; enabled while something is. The main view's button hands in its
    /// data context, which the transfer doesn't need.
    /// </summary>
    public ReactiveCommand<object, Unit> TransferCommand { get; }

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

        OfferCommands(tab);
        SelectedTab = tab;
        if (!tab.IsLoaded)
        {
            tab.IsLoading = true;
            try
            {
                await tab.LoadAsync();
                tab.IsLoaded = true;
            }
            catch (Exception exception)
            {
                tab.EmptyText = exception.Message;
                ShowError(exception.Message);
            }
            finally
            {
                tab.IsLoading = false;
            }
        }
    }

    /// <summary>
    /// Reads the section's tabs again (after an import, a sign-in or a change of its resources).
    /// </summary>
    public virtual async Task ReloadTabsAsync()
    {
        foreach (var tab in Tabs)
        {
            tab.IsLoaded = false;
        }

        if (SelectedTab != null || Tabs.Count > 0)
        {
            await SelectTabAsync(SelectedTab ?? Tabs.First());
        }
    }

    /// <summary>
    /// The sign-in form of the service; null for a section that needs none (the sections of services
    /// with accounts give theirs).
    /// </summary>
    protected virtual LoginViewModelBase CreateLoginForm() => null;

    /// <summary>
    /// Signs in to the service's client with what the form took, and gives the name the account is
    /// shown by; it throws with the client's error when the sign-in fails.
    /// </summary>
    protected virtual Task<string> SignInAsync(AccountInfo accountInfo) => Task.FromResult(accountInfo.DisplayName);

    /// <summary>
    /// Signs out of the service's client.
    /// </summary>
    protected virtual Task SignOutAsync() => Task.CompletedTask;

    /// <summary>
    /// Opens the service's sign-in form; the form signs in through AuthorizeAsync.
    /// </summary>
    protected virtual Task AddAccountAsync()
    {
        var form = CreateLoginForm();
        if (form == null)
        {
            return Task.CompletedTask;
        }

        var pages = GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation;
        switch (form)
        {
            case WebPageLoginViewModel:
                pages?.NavigateTo("WebViewLoginPage", form);
                break;
            case ExternalWebPageLoginViewModel:
                pages?.NavigateTo("ExternalBrowserLoginPage", form);
                break;
            case TwoFactorLoginViewModel:
                pages?.NavigateTo("SendTwoFactorAuthCode", form);
                break;
            default:
                pages?.NavigateTo("EmailPasswordLoginForm", new LoginFormViewModel(form));
                break;
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// The sign-in that the section's form runs: the client's sign-in, then the account is the
    /// section's current one and its tabs are read; a failed sign-in shows the client's error and
    /// leaves the section signed out. True when it signed in.
    /// </summary>
    public async Task<bool> AuthorizeAsync(AccountInfo accountInfo)
    {
        InitializationManager.IsLoggingIn = true;
        ServiceInfo.ServiceAuthorizingState = ServiceAuthorizingState.Authorizing;
        try
        {
            var name = await SignInAsync(accountInfo);
            if (!string.IsNullOrEmpty(name))
            {
                accountInfo.DisplayName = name;
            }

            InitializationManager.CurrentAccount = accountInfo;
            ServiceInfo.RegistrationState = RegistrationState.Logged;
            ServiceInfo.ServiceAuthorizingState = ServiceAuthorizingState.Authorized;
            foreach (var tab in Tabs)
            {
                tab.IsLoaded = false;
            }

            OnAccountSignedIn(accountInfo);
            OnSignedIn(accountInfo);
            GlobalContainer.MainVm?.OnSectionSignedIn(this);
            return true;
        }
        catch (Exception exception)
        {
            ServiceInfo.RegistrationState = RegistrationState.Nonlogin;
            ServiceInfo.ServiceAuthorizingState = ServiceAuthorizingState.Failed;
            ShowError(exception.Message);
            return false;
        }
        finally
        {
            InitializationManager.IsLoggingIn = false;
        }
    }

    /// <summary>
    /// Called once the section is signed in (sections keep the account, for example).
    /// </summary>
    protected virtual void OnSignedIn(AccountInfo accountInfo)
    {
    }

    protected virtual async Task LogoutAsync()
    {
        await SignOutAsync();
        OnAccountSignedOut();
        InitializationManager.CurrentAccount = null;
        ServiceInfo.RegistrationState = RegistrationState.Nonlogin;
        ServiceInfo.ServiceAuthorizingState = ServiceAuthorizingState.None;
        foreach (var tab in Tabs)
        {
            tab.IsLoaded = false;
        }

        GlobalContainer.MainVm?.OnSectionSignedOut(this);
    }

    /// <summary>
    /// The transfer of the open tab's selection: it opens the choice of the destination.
    /// </summary>
    protected virtual async Task TransferAsync()
    {
        GlobalContainer.MainVm?.TransferVm?.ChooseDestination(this, await GetTransferItemsAsync());
    }

    /// <summary>
    /// Shows an error without waiting for the user to close it.
    /// </summary>
    protected static void ShowError(string message)
    {
        _ = MessageBox.ShowError(message);
    }

    public override string ToString() => Name;
}
