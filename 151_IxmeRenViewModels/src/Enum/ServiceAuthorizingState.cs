namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// Progress of a sign-in to a service, shown on its logo while it runs.
/// </summary>
public enum ServiceAuthorizingState
{
    None,
    Authorizing,
    Authorized,
    Failed
}
