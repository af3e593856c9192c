using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.Users;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Controls.ServiceSidebar.UserInfoControls;

/// <summary>
/// Plex's user panel in the side bar: the user, the managed accounts and the servers (filled by Plex's section).
/// </summary>
public class PlexUserInfoViewModel : ViewModels.ViewModelBase
{
    public LoadingState LoadingState { get; } = new();

    public UserInfoPanelModel UserInfo { get; } = new();

    public NamedItemsSelector ManagedAccounts { get; } = new();

    public NamedItemsSelector Servers { get; } = new();

}
