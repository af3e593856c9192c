using System.Windows.Input;
using IxmeRen.ViewModels.Enum;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.AutoSyncModels;

/// <summary>
/// A service that an automatic sync can read from or write to, and its sign-in state; a side of the sync gives the
/// sign-in and reload of the service row handed to its commands.
/// </summary>
public class AutoSyncServiceModelBase : ReactiveObject
{
    private bool _isLogged;
    private bool _isInProgress;
    private RegistrationState _regState;
    private ServiceAuthorizingState _autoSyncServiceModelState;
    private AuthorizationState _globalState;

    public string ServiceName { get; set; } = string.Empty;

    public bool IsLogged
    {
        get => _isLogged;
        set => this.RaiseAndSetIfChanged(ref _isLogged, value);
    }

    public bool IsInProgress
    {
        get => _isInProgress;
        set => this.RaiseAndSetIfChanged(ref _isInProgress, value);
    }

    public RegistrationState RegState
    {
        get => _regState;
        set => this.RaiseAndSetIfChanged(ref _regState, value);
    }

    public ServiceAuthorizingState AutoSyncServiceModelState
    {
        get => _autoSyncServiceModelState;
        set => this.RaiseAndSetIfChanged(ref _autoSyncServiceModelState, value);
    }

    public AuthorizationState GlobalState
    {
        get => _globalState;
        set => this.RaiseAndSetIfChanged(ref _globalState, value);
    }

    public ICommand LogInCommand { get; protected set; }

    public ICommand ReloadCommand { get; protected set; }
}
