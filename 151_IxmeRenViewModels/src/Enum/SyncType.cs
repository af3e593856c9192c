namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// What an automatic sync copies (the auto-sync page has a list for each).
/// </summary>
public enum SyncType
{
    Playlists,
    Albums,
    Artists,
    Tracks
}
