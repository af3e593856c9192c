namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// The source and destination items of one sync type on the auto-sync selection page.
/// </summary>
public class AutoSyncItemsLists
{
    public AutoSyncItemsList Source { get; } = new();

    public AutoSyncItemsList Destination { get; } = new();
}
