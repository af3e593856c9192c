namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// The state dot of a service in the side bar: the main page's triggers compare it with these names
/// ("Needless", "Unlogged", "Logged").
/// </summary>
public enum AuthorizationState
{
    Needless,
    Unlogged,
    Logged
}
