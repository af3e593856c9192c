namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// Whether the user is signed in to a service; RegistrationNotRequired for sources that need no
/// account (files, web URLs).
/// </summary>
public enum RegistrationState
{
    Nonlogin,
    Logged,
    RegistrationNotRequired
}
