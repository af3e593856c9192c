/*
 * Holds what the views show of one service. Only the three state properties raise change
 * notifications; the names and images are plain values, and Title and the two fallback properties
 * just return Name or FallbackImage. Setting RegistrationState also sets AuthorizationState, so a
 * view bound to either follows a registration change.
 */
using IxmeRen.ViewModels.Enum;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// What the views show of a service: its name, images and sign-in state.
/// </summary>
public class ServiceInfo : ReactiveObject
{
    private AuthorizationState _authorizationState;
    private ServiceAuthorizingState _serviceAuthorizingState;
    private RegistrationState _registrationState;

    public string Name { get; set; } = string.Empty;
    public string Title => Name;
    public string LogoClass { get; set; } = string.Empty;
    public string PlaceholderImage { get; set; } = string.Empty;
    public string FallbackImage { get; set; } = string.Empty;
    public string FallbackImagePath => FallbackImage;
    public string FallbackSource => FallbackImage;
    public bool IsHeaderVisible { get; set; } = true;
    public ServiceIcons Images { get; } = new();

    public AuthorizationState AuthorizationState
    {
        get => _authorizationState;
        set => this.RaiseAndSetIfChanged(ref _authorizationState, value);
    }

    public ServiceAuthorizingState ServiceAuthorizingState
    {
        get => _serviceAuthorizingState;
        set => this.RaiseAndSetIfChanged(ref _serviceAuthorizingState, value);
    }

    public RegistrationState RegistrationState
    {
        get => _registrationState;
        set
        {
            this.RaiseAndSetIfChanged(ref _registrationState, value);
            // RegistrationState.Logged maps to Logged, RegistrationNotRequired to Needless, and
            // any other value to Unlogged. This runs on every set, but the AuthorizationState
            // setter raises a change only when the mapped value differs from the current one.
            AuthorizationState = value switch
            {
                RegistrationState.Logged => AuthorizationState.Logged,
                RegistrationState.RegistrationNotRequired => AuthorizationState.Needless,
                _ => AuthorizationState.Unlogged
            };
        }
    }
}
