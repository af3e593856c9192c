using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Threading;
using Egor92.MvvmNavigation;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Services.Navigation.Base;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.ViewModels.Services.Navigation.Containers;

/// <summary>
/// The top navigation level, in the main window's "RootFrame": the welcome page, the sign-in page
/// and the main view. The main view's own navigation (MainPage) is handed in each time the main view
/// is shown.
/// </summary>
public class NavigationContainer : NavigationContainerBase
{
    public NavigationContainer(NavigationManager navigationManager) : base(navigationManager)
    {
    }

    /// <summary>
    /// Navigation inside the main view; null until the main view has been shown.
    /// </summary>
    public MainPageNavigationContainer MainPage { get; private set; }

    public void InitializeMainPage(NavigationManager mainPageNavigationManager)
    {
        MainPage = new MainPageNavigationContainer(mainPageNavigationManager);
    }

    public void NavigateToWelcomePage(WelcomeGifPageViewModel welcomeGifViewModel)
    {
        Navigate("Welcome", welcomeGifViewModel);
    }

    public void NavigateToSignInPage()
    {
        Navigate("SignIn");
    }

    public void OpenSignInWindow()
    {
        NavigationManager.Navigate("SignInWindow");
    }

    /// <summary>
    /// Opens the sign-in window (the user menu's "Enter licence key") and completes when it is closed.
    /// </summary>
    public Task OpenSignInWindowAsync()
    {
        var completion = new TaskCompletionSource();
        if (Navigate("SignInWindow") is Window window)
        {
            window.Closed += (_, _) => completion.TrySetResult();
        }
        else
        {
            completion.TrySetResult();
        }

        return completion.Task;
    }

    /// <summary>
    /// Shows the main view, which builds its own navigation, and opens its start page there, then the page
    /// that the view settings name to open on, if it is another; then asks the update server for a newer version
    /// and, after an update, shows what changed.
    /// </summary>
    public Task NavigateToMainPage()
    {
        return Dispatcher.UIThread.InvokeAsync(() =>
        {
            Navigate("Main");
            MainPage?.PagesNavigation.NavigateToStartPage();
            if (SettingsViewModel.ViewSettingsTab.SelectedInitialPage == InitialPageKey.AutoSyncs)
            {
                MainPage?.PagesNavigation.NavigateTo("AutoSyncMySyncsPage");
            }

            if (GlobalContainer.MainVm is { } mainVm)
            {
                _ = mainVm.Updater.CheckForUpdateAsync();
                _ = mainVm.Updater.ShowChangesAfterUpdateAsync();
                _ = mainVm.CheckOnlineModeAsync();
            }
        }).GetTask();
    }
}
