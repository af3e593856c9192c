namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// What a tab of media items lists; "{kind}Tab" is the style class of the control that shows it.
/// </summary>
public enum MediaItemKind
{
    Playlists,
    Albums,
    Artists,
    Tracks
}
