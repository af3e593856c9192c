using System.Collections.Generic;

namespace IxmeRen.ViewModels.Models.AutoSyncModels;

/// <summary>
/// One side of an automatic sync: the service account and the ids and titles of its items.
/// </summary>
public class AutoSyncItemsData
{
    public string Service { get; set; } = string.Empty;
    public string AccountIdentifier { get; set; } = string.Empty;
    public List<string> ItemIds { get; set; } = new();
    public List<string> ItemTitles { get; set; } = new();

    public override string ToString() => string.Join(", ", ItemTitles);
}
