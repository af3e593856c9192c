namespace IxmeRen.ViewModels.Services.Navigation.Containers;

/// <summary>
/// The main view's pages.
/// </summary>
public class PagesNavigation
{
    private readonly MainPageNavigationContainer _container;

    public PagesNavigation(MainPageNavigationContainer container)
    {
        _container = container;
    }

    public void NavigateToStartPage() => _container.Navigate("Main");

    public void NavigateToSettingsPage() => _container.Navigate("Settings");

    public void NavigateToContactSupportPage() => _container.Navigate("Contact Support");

    public void NavigateToStatsPage() => _container.Navigate("StatsPage");

    public void NavigateToAutoSyncPage() => _container.Navigate("AutoSyncMySyncsPage");

    public void NavigateToSmartPlaylistServicesPage() => _container.Navigate("SmartPlaylistServicesPage");

    public void NavigateToGlobalSearchPage() => _container.Navigate("GlobalSearchPage");

    /// <summary>
    /// Opens a page by the key it is registered under.
    /// </summary>
    public void NavigateTo(string key, object dataContext = null) => _container.Navigate(key, dataContext);
}
