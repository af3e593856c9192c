namespace IxmeRen.ViewModels.Models.Auth;

/// <summary>
/// A signed-in service account: its credentials and the user it belongs to.
/// </summary>
public class IxmeRenAccountModel
{
    public IxmeRenAccountModel(AccountInfo accountInfo, User user = null)
    {
        AccountInfo = accountInfo;
        User = user ?? new User { Email = accountInfo?.DisplayName };
    }

    public AccountInfo AccountInfo { get; }

    public User User { get; }

    public override string ToString() => AccountInfo?.DisplayName ?? string.Empty;
}
