using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Extensions;

public static class InitializationManagerExtensions
{
    /// <summary>
    /// True for a service signed in to with accounts (one or several).
    /// </summary>
    public static bool IsAccountManager(this InitializationManagerViewModelBase manager) =>
        manager is AccountManagerViewModel;

    public static bool IsMultiAccountManager(this InitializationManagerViewModelBase manager) =>
        manager is MultiAccountManagerViewModel;
}
