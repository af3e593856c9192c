namespace IxmeRen.ViewModels.Services.Navigation.Containers;

/// <summary>
/// The pages of a transfer: destination choice, match and result.
/// </summary>
public class TransferNavigation
{
    private readonly MainPageNavigationContainer _container;

    public TransferNavigation(MainPageNavigationContainer container)
    {
        _container = container;
    }

    public void NavigateToTransferToPage() => _container.Navigate("TransferToPage");

    public void NavigateToMatchPage() => _container.Navigate("MatchPage");

    public void NavigateToResultPage() => _container.Navigate("ResultPage");
}
