namespace IxmeRen.Abstractions.OnlineProviders;

/// <summary>
/// The size in which a group of service tiles shows its logos.
/// </summary>
public enum ServiceGroupStyleKey
{
    Normal,
    Small
}
