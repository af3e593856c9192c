using System.Reactive;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Users;
using IxmeRen.ViewModels.ViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

/// <summary>
/// How a service is signed in to: with no account, one account, or several accounts to switch
/// between. It is what the service's tile and the side bar's user panel show of the sign-in: the
/// signed-in user, the sign-out and the add-account command, and the sign-in's progress.
/// </summary>
public abstract class InitializationManagerViewModelBase : UserInfoPanelModel
{
    private AccountInfo _currentAccount;
    private bool _isLoggingIn;
    private string _additionalInfo = string.Empty;

    protected InitializationManagerViewModelBase(SectionViewModelBase service)
    {
        Service = service;
        Logout = service.LogoutCommand;
        service.ServiceInfo.WhenAnyValue(x => x.ServiceAuthorizingState)
            .Subscribe(Observer.Create<ServiceAuthorizingState>(_ => this.RaisePropertyChanged(nameof(AdditionalInfoState))));
    }

    /// <summary>
    /// The section signed in to.
    /// </summary>
    public SectionViewModelBase Service { get; }

    public AccountInfo CurrentAccount
    {
        get => _currentAccount;
        set
        {
            SetProperty(ref _currentAccount, value);
            Username = value?.DisplayName ?? string.Empty;
            AdditionalInfo = Username;
        }
    }

    public bool IsLoggingIn
    {
        get => _isLoggingIn;
        set => SetProperty(ref _isLoggingIn, value);
    }

    /// <summary>
    /// The line under the service's logo on its tile (the signed-in account).
    /// </summary>
    public string AdditionalInfo
    {
        get => _additionalInfo;
        set
        {
            SetProperty(ref _additionalInfo, value ?? string.Empty);
            this.RaisePropertyChanged(nameof(IsAdditionalInfoVisible));
        }
    }

    public bool IsAdditionalInfoVisible => !string.IsNullOrEmpty(AdditionalInfo);

    /// <summary>
    /// Style class of the tile's line: "Authorizing" while a sign-in runs.
    /// </summary>
    public ServiceAuthorizingState AdditionalInfoState => Service.ServiceInfo.ServiceAuthorizingState;

    public ReactiveCommand<Unit, Unit> AddAccountCommand => Service.AddAccountCommand;
}
