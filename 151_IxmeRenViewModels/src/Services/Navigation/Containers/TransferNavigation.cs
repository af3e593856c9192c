/*
 * Opens the transfer page through the main view's shared container, which adds the page it leaves
 * to the back history unless the new view is a window.
 */
namespace IxmeRen.ViewModels.Services.Navigation.Containers;

/// <summary>
/// The pages of a transfer.
/// </summary>
public class TransferNavigation
{
    private readonly MainPageNavigationContainer _container;

    public TransferNavigation(MainPageNavigationContainer container)
    {
        _container = container;
    }

    public void NavigateToTransferToPage() => _container.Navigate("TransferToPage");
}
