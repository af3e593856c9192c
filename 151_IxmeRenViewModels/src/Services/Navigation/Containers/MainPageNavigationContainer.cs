using Egor92.MvvmNavigation;
using IxmeRen.ViewModels.Services.Navigation.Base;

namespace IxmeRen.ViewModels.Services.Navigation.Containers;

/// <summary>
/// Navigation inside the main view (its "FrameContent"), by the keys that NavigationBuilder
/// registers; grouped by what the pages are for.
/// </summary>
public class MainPageNavigationContainer : NavigationContainerBase
{
    public MainPageNavigationContainer(NavigationManager navigationManager) : base(navigationManager)
    {
        PagesNavigation = new PagesNavigation(this);
        TransferNavigation = new TransferNavigation(this);
        CommonNavigation = new CommonNavigation(this);
    }

    public PagesNavigation PagesNavigation { get; }

    public TransferNavigation TransferNavigation { get; }

    public CommonNavigation CommonNavigation { get; }
}
