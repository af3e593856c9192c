namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// The page the main view opens on (a view setting).
/// </summary>
public enum InitialPageKey
{
    Main,
    AutoSyncs
}
