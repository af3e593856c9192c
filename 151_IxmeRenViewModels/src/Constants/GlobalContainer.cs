using IxmeRen.ViewModels.Services.Navigation.Containers;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.ViewModels.Constants;

/// <summary>
/// The program's single instances that views and view models reach without a reference: the main
/// view model, the authentication and discount view models, and the navigation.
/// </summary>
public static class GlobalContainer
{
    public static MainViewModel MainVm { get; set; }

    public static SignInPageViewModel AuthenticationVm { get; set; }

    public static DiscountViewModel DiscountVm { get; set; }

    public static NavigationContainer NavigationContainer { get; set; }

    /// <summary>
    /// Makes the view models that exist before the main view model.
    /// </summary>
    public static void Initialize()
    {
        AuthenticationVm = new SignInPageViewModel();
        DiscountVm = new DiscountViewModel();
    }
}
