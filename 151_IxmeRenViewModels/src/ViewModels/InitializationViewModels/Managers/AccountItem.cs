using IxmeRen.ViewModels.Models.Auth;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;

/// <summary>
/// An account in the accounts drop-down.
/// </summary>
public class AccountItem
{
    public AccountItem(AccountInfo accountInfo)
    {
        AccountInfo = accountInfo;
    }

    public AccountInfo AccountInfo { get; }
}
