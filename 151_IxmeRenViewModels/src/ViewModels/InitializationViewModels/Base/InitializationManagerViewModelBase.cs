using IxmeRen.ViewModels.Models.Auth;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

/// <summary>
/// How a service is signed in to: with no account, one account, or several accounts to switch
/// between.
/// </summary>
public abstract class InitializationManagerViewModelBase : ViewModelBase
{
    private AccountInfo _currentAccount;

    public AccountInfo CurrentAccount
    {
        get => _currentAccount;
        set => SetProperty(ref _currentAccount, value);
    }
}
