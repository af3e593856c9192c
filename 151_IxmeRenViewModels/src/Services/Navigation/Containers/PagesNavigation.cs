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

    /// <summary>
    /// Opens a page by the key it is registered under.
    /// </summary>
    public void NavigateTo(string key, object dataContext = null) => _container.Navigate(key, dataContext);
}
