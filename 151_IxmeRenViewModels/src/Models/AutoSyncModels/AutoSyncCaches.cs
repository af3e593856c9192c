using System.Collections.Generic;

namespace IxmeRen.ViewModels.Models.AutoSyncModels;

/// <summary>
/// What each automatic sync found at its last run, so that the next run copies only the changes.
/// </summary>
public class AutoSyncCaches
{
    public List<AutoSyncCache> Caches { get; set; } = new();
}
