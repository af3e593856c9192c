namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// A tag that my syncs are filtered by: a service that syncs read from or write to.
/// </summary>
public record AutoSyncTag(string Name)
{
    public string Description => Name;
}
