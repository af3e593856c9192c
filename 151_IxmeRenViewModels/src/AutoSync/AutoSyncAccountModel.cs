using IxmeRen.ViewModels.Models.Auth;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// An account of a side's service, as the side's account buttons show it.
/// </summary>
public class AutoSyncAccountModel
{
    public AutoSyncAccountModel(AccountInfo accountInfo)
    {
        AccountInfo = accountInfo;
    }

    public AccountInfo AccountInfo { get; }

    public string CommandClass => "AccountCommand";

    public string CommandToolTip => AccountInfo.DisplayName;

    public override string ToString() => AccountInfo.DisplayName;
}
