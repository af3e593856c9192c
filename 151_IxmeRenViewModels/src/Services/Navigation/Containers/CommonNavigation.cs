using System.Threading.Tasks;
using Avalonia.Controls;

namespace IxmeRen.ViewModels.Services.Navigation.Containers;

/// <summary>
/// Windows that open over any page.
/// </summary>
public class CommonNavigation
{
    private readonly MainPageNavigationContainer _container;

    public CommonNavigation(MainPageNavigationContainer container)
    {
        _container = container;
    }

    public Task OpenAffiliateWindowAsync() => OpenWindowAsync("AffiliateWindow");

    public Task OpenGetFreeAccessWindowAsync() => OpenWindowAsync("GetFreeAccessWindow");

    /// <summary>
    /// Opens the window registered under the key and completes when it is closed.
    /// </summary>
    public Task OpenWindowAsync(string key, object dataContext = null)
    {
        var completion = new TaskCompletionSource();
        if (_container.Navigate(key, dataContext) is Window window)
        {
            window.Closed += (_, _) => completion.TrySetResult();
        }
        else
        {
            completion.TrySetResult();
        }

        return completion.Task;
    }
}
